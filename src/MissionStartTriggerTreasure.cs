/*
 * One-time pickup that starts the waves. The first player to enter adds the score, hides the
 * shadow blob, plays the pickup effect, and starts the WaveSystem if there is one, else the
 * WaveSystemEndless. m_animate marks the treasure as taken.
 */
using UnityEngine;

public class MissionStartTriggerTreasure : MonoBehaviour {
    public GameObject m_waveSystemGameObject;
    public GameObject m_treasureModel; 
    public GameObject m_shadowBlob;

    public int m_score;

    private bool m_animate = false;

    private WaveSystem m_waveSystem;
    private WaveSystemEndless m_endlessSystem;
    private GameSceneLogicController m_logic;

    public GameObject sfxPickUp;

    void Awake() {
        m_logic = FindObjectOfType<GameSceneLogicController>();
        m_waveSystem = m_waveSystemGameObject.GetComponent<WaveSystem>();
        // Either of the two may be present; WaveSystem wins when both are.
        m_endlessSystem = m_waveSystemGameObject.GetComponent<WaveSystemEndless>();
    }

    void OnTriggerEnter(Collider _collider) {
        // After the first pickup every later entry is ignored.
        if (m_animate || !m_logic.isPlayer(_collider.gameObject)) {
            return;
        }
        m_animate = true;
        m_logic.addScore(m_score);
        m_shadowBlob.SetActive(false);
        Instantiate(sfxPickUp, transform.position, transform.rotation);
        if (m_waveSystem != null) {
            m_waveSystem.startWaves();
        } else {
            m_endlessSystem.startWaves();
        }
    }
}
