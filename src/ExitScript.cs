using UnityEngine;

/// <summary>
/// Trigger volume that leads to m_exitToLevel when entered.
/// </summary>
public class ExitScript : MonoBehaviour{
    public Level m_exitToLevel;

    private GameSceneLogicController m_logic;

    void Awake() {
        
    }

    void OnTriggerEnter(Collider c) {
        
    }
}
