using UnityEngine;

/// <summary>
/// Forwards renderer visibility callbacks to an AI controller or a spawner, whichever was set.
/// </summary>
public class VisibleIndicator : MonoBehaviour{
    private AIController m_aiController;
    private AiSpawnScript m_spawner;

    public void setController(AIController _controller) {
    }

    public void setController(AiSpawnScript _controller) {
    }

    void OnBecameVisible() {
    }

    void OnBecameInvisible() {
    }
}
