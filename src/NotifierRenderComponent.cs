using UnityEngine;

/// <summary>
/// Forwards renderer visibility callbacks to its NotifierComponent.
/// </summary>
public class NotifierRenderComponent : MonoBehaviour {
    private NotifierComponent m_controller;

    public void setController(NotifierComponent _controller) {
        
    }

    void OnBecameVisible() {
        
    }

    void OnBecameInvisible() {
        
    }
}
