using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Counts players inside the padding area by hash id so the camera can react when all have left.
/// </summary>
public class CameraPaddingAreaCounter : MonoBehaviour {

    private List<int> m_playerHashIds;

    private GameSceneLogicController m_logic;

    void Awake() {
        
    }

    void Start() {
        
    }

    public void OnTriggerEnter(Collider _collider) {
        
    }

    public void OnTriggerExit(Collider _collider) {
        
    }

    /// <summary>
    /// Removes a dead player so the count is not held up by someone who can never leave.
    /// </summary>
    public void playerDied(int _hashId) {
        
    }
}
