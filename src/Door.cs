/*
 * When a player enters its trigger, sends trigger to every object in m_triggerTargets. m_logic is
 * never set here, so it has to be assigned from outside.
 */
using UnityEngine;

public class Door : MonoBehaviour {
    public GameObject[] m_triggerTargets;

    public GameSceneLogicController m_logic;

    void Awake() {
        
    }

    void Start () {
        
    }

    void OnTriggerEnter(Collider _collider) {
        if (m_logic.isPlayer(_collider.gameObject)) {
            triggerTargets();
        }
    }

    public void triggerTargets() {
        foreach (GameObject target in m_triggerTargets) {
            target.SendMessage("trigger");
        }
    }
}
