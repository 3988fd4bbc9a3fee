/*
 * Lists itself in m_logic.m_shownNotifiers under its hash code while it is active and either
 * m_alwaysShow is set or its target renderer is off screen, and removes itself otherwise.
 * Visibility comes from a NotifierRenderComponent that Start adds to the renderer's object. It is
 * activated by m_automaticActivation or ActivateNotifier, and deactivating removes its entry at
 * once.
 */
using UnityEngine;

public class NotifierComponent : MonoBehaviour {
    public NotifierType m_notifierType;
    public GameObject m_notifierTarget;
    public bool m_alwaysShow;
    public bool m_automaticActivation;

    private GameSceneLogicController m_logic;
    private int m_notifierId;
    private Renderer m_renderer;

    private bool m_isActive;
    /// <summary>
    /// False until the first visible callback, so an active notifier shows from the start.
    /// </summary>
    private bool m_targetVisible;

    protected bool m_isPaused = false;

    void Awake () {
        m_logic = FindObjectOfType<GameSceneLogicController>();
        // The key used for every add and remove in m_shownNotifiers.
        m_notifierId = GetHashCode();
    }
    
    void Start () {
        m_renderer = m_notifierTarget.GetComponent<Renderer>();
        // Hooks the target's visibility callbacks back to this component.
        m_renderer.gameObject.AddComponent<NotifierRenderComponent>().setController(this);
        m_isActive = m_automaticActivation;
    }
    
    void Update () {
        // While paused or inactive the entry is left as it is.
        if (!m_isActive || m_isPaused) return;
        if (m_alwaysShow || !m_targetVisible) {
            ShowNotifier();
        } else {
            HideNotifier();
        }
    }

    public void OnPauseGame() {
        m_isPaused = true;
    }

    public void OnResumeGame() {
        m_isPaused = false;
    }

    public void onBecameVisible() {
        m_targetVisible = true;
    }

    public void onBecameInvisible() {
        m_targetVisible = false;
    }

    public void ActivateNotifier() {
        m_isActive = true;
    }

    public void DeactivateNotifier() {
        m_isActive = false;
        // Removed at once, since Update no longer runs the hide branch once inactive.
        HideNotifier();
    }

    private void ShowNotifier() {
        // Assigning by key replaces this notifier's earlier entry each frame.
        m_logic.m_shownNotifiers[m_notifierId] = this;
    }

    private void HideNotifier() {
        m_logic.m_shownNotifiers.Remove(m_notifierId);
    }

    public void SetNotifierType(NotifierType _notifierType) {
        m_notifierType = _notifierType;
    }           
}
