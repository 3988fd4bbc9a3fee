/*
 * Relays the visibility callbacks of its object to whichever AIController or AiSpawnScript
 * registered through setController; either or both may be set, and unset ones are skipped.
 */
using UnityEngine;

public class VisibleIndicator : MonoBehaviour{
    private AIController m_aiController;
    private AiSpawnScript m_spawner;

    /// <summary>
    /// Called from AIController.Awake; the overload below is called from AiSpawnScript.Awake.
    /// </summary>
    public void setController(AIController _controller) {
        m_aiController = _controller;
    }

    public void setController(AiSpawnScript _controller) {
        m_spawner = _controller;
    }

    void OnBecameVisible() {
        if (m_aiController != null) m_aiController.onBecameVisible();
        if (m_spawner != null) m_spawner.onBecameVisible();
    }

    void OnBecameInvisible() {
        if (m_aiController != null) m_aiController.onBecameInvisible();
        if (m_spawner != null) m_spawner.onBecameInvisible();
    }
}
