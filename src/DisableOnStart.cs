/*
 * Deactivates its game object in Start, after its components have run Awake.
 */
using UnityEngine;

public class DisableOnStart : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(false);
    }
}
