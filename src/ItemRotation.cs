using UnityEngine;

/// <summary>
/// Rotates a pickup, tied to its visibility so hidden or disabled items stop.
/// </summary>
public class ItemRotation : MonoBehaviour {
    private GameSceneLogicController m_logic;
    private Transform m_transform;

    void Awake() {
        
    }

    public void setRotation(Vector3 _angles) {
        
    }

    public void OnBecameVisible() {
        
    }

    public void OnDisable() {
        
    }

    public void OnBecameInvisible() {
        
    }
}
