using UnityEngine;

/// <summary>
/// The base of the wave systems that a treasure starts.
/// </summary>
public abstract class AbstractWave : MonoBehaviour {
}
