using UnityEngine;

/// <summary>
/// Shows an off-screen notifier pointing at m_notifierTarget.
/// </summary>
public class NotifierComponent : MonoBehaviour {
    public NotifierType m_notifierType;
    public GameObject m_notifierTarget;
    /// <summary>
    /// Keeps the notifier shown even when the target is on screen.
    /// </summary>
    public bool m_alwaysShow;
    /// <summary>
    /// Activates the notifier by itself instead of waiting for ActivateNotifier.
    /// </summary>
    public bool m_automaticActivation;

    private GameSceneLogicController m_logic;
    /// <summary>
    /// Id of this notifier, used when showing or hiding it.
    /// </summary>
    private int m_notifierId;
    private Renderer m_renderer;

    private bool m_isActive;

    /// <summary>
    /// Pause state so Update does no work while the game is paused.
    /// </summary>
    protected bool m_isPaused = false;

    void Awake () {
        
    }
    
    void Start () {
    
    }
    
    void Update () {
        
    }

    public void OnPauseGame() {
    }

    public void OnResumeGame() {
    }

    public void onBecameVisible() {
    }

    public void onBecameInvisible() {
    }

    public void ActivateNotifier() {
    }

    public void DeactivateNotifier() {
    }

    private void ShowNotifier() {
    }

    private void HideNotifier() {
    }

    public void SetNotifierType(NotifierType _notifierType) {
    }           
}
