using UnityEngine;

/// <summary>
/// Wakes the AIs and spawners it holds when a player enters it or it is fired.
/// </summary>
public class AIActivationTrigger : MonoBehaviour {
}
