using UnityEngine;

/// <summary>
/// Trigger volume that fires every object in m_triggerTargets on entry.
/// </summary>
public class Door : MonoBehaviour {
    public GameObject[] m_triggerTargets;

    public GameSceneLogicController m_logic;

    void Awake() {
        
    }

    void Start () {
        
    }

    void OnTriggerEnter(Collider _collider) {
        
    }

    public void triggerTargets() {
        
    }
}
