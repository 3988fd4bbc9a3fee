using UnityEngine;

/// <summary>
/// Hit points of a player, enemy or spawner; at zero its object gets the death message.
/// </summary>
public class Health : MonoBehaviour {
}
