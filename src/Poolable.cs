using UnityEngine;

/// <summary>
/// A pooled object.
/// </summary>
public class Poolable : MonoBehaviour {
}
