using UnityEngine;

/// <summary>
/// Treasure whose pickup awards m_score and starts the wave or endless system.
/// </summary>
public class MissionStartTriggerTreasure : MonoBehaviour {
    public GameObject m_waveSystemGameObject;
    public GameObject m_treasureModel; 
    public GameObject m_shadowBlob;

    public int m_score;

    /// <summary>
    /// Set once picked up so the model animates instead of being hit again.
    /// </summary>
    private bool m_animate = false;

    private WaveSystem m_waveSystem;
    private WaveSystemEndless m_endlessSystem;
    private GameSceneLogicController m_logic;

    public GameObject sfxPickUp;

    void Awake() {
        
    }

    void OnTriggerEnter(Collider _collider) {
        
    }
}
