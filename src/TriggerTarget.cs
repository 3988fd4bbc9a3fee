/*
 * Base for components that another script fires through trigger().
 */
using UnityEngine;

public abstract class TriggerTarget : MonoBehaviour {
    public abstract void trigger();
}
