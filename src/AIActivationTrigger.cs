/*
 * Sends activateAI to every target when a player enters the trigger; other visitors are ignored,
 * and the logic is found once in Awake.
 */
using UnityEngine;

public class AIActivationTrigger : MonoBehaviour {
    public GameObject[] m_targets;

    private GameSceneLogicController m_logic;

    void Awake() {
        m_logic = FindObjectOfType<GameSceneLogicController>();
    }

    void OnTriggerEnter(Collider _collider) {
        if (m_logic.isPlayer(_collider.gameObject)) {
            trigger();
        }
    }

    public void trigger() {
        foreach (GameObject target in m_targets) {
            target.SendMessage("activateAI");
        }
    }
}
