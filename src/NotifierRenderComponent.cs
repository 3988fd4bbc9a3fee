/*
 * Forwards the visibility callbacks of the renderer it sits on to its NotifierComponent;
 * setController must run before the first callback.
 */
using UnityEngine;

public class NotifierRenderComponent : MonoBehaviour {
    private NotifierComponent m_controller;

    public void setController(NotifierComponent _controller) {
        m_controller = _controller;
    }

    void OnBecameVisible() {
        m_controller.onBecameVisible();
    }

    void OnBecameInvisible() {
        m_controller.onBecameInvisible();
    }
}
