/*
 * Keeps the GetHashCode values of players inside its trigger and unlocks the camera when the last
 * one leaves. playerDied removes a player without unlocking, so only an exit can unlock.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraPaddingAreaCounter : MonoBehaviour {

    private List<int> m_playerHashIds;

    private GameSceneLogicController m_logic;

    void Awake() {
        m_logic = FindObjectOfType<GameSceneLogicController>();
        m_playerHashIds = new List<int>();
    }

    void Start() {
        
    }

    public void OnTriggerEnter(Collider _collider) {
        if (m_logic.isPlayer(_collider.gameObject)) {
            // The GameObject's hash code stands for the player, so playerDied must be given that
            // same value.
            m_playerHashIds.Add(_collider.gameObject.GetHashCode());
        }
    }

    public void OnTriggerExit(Collider _collider) {
        if (m_logic.isPlayer(_collider.gameObject)) {
            m_playerHashIds.Remove(_collider.gameObject.GetHashCode());
            // Checked only after a player is removed, so the camera unlocks when the trigger
            // empties.
            if (m_playerHashIds.Count == 0) {
                FindObjectOfType<CameraMovement>().unLockCamera();
            }
        }
    }

    public void playerDied(int _hashId) {
        m_playerHashIds.Remove(_hashId);
    }
}
