/*
 * Loads m_exitToLevel through the logic controller when a player enters its trigger.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour{
    public Level m_exitToLevel;

    private GameSceneLogicController m_logic;

    void Awake() {
        m_logic = FindObjectOfType<GameSceneLogicController>();
    }

    void OnTriggerEnter(Collider c) {
        if (m_logic.isPlayer(c.gameObject)) {
            m_logic.loadLevel(m_exitToLevel);
        }
    }
}
