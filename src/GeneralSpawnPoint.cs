/*
 * Borrows m_spawnable from the pool at its own position and rotation, either when triggered or on
 * any dispatched event, whose index is ignored. Unlike AiSpawnScript, it sends no activateAI.
 */
using UnityEngine;

public class GeneralSpawnPoint : TriggerTarget, IListenerDispatcher {
    public GameObject m_spawnable;

    private GameSceneLogicController m_logic;

    void Awake() {
        m_logic = FindObjectOfType<GameSceneLogicController>();
    }

    public override void trigger() {
        spawn();
    }

    public void handleEvent(int _eventIndex) {
        spawn();
    }

    public void spawn() {
        m_logic.borrow(m_spawnable, transform.position, transform.rotation);
    }
}
