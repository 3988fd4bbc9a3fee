using UnityEngine;

/// <summary>
/// What a Door fires.
/// </summary>
public abstract class TriggerTarget : MonoBehaviour {
    public abstract void trigger();
}
