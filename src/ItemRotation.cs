/*
 * Keeps itself in m_logic.m_rotatingItems while it is visible and enabled, and leaves it when it
 * goes invisible or is disabled. setRotation sets its world Euler angles directly.
 */
using UnityEngine;

public class ItemRotation : MonoBehaviour {
    private GameSceneLogicController m_logic;
    private Transform m_transform;

    void Awake() {
        m_logic = FindObjectOfType<GameSceneLogicController>();
        m_transform = transform;
    }

    public void setRotation(Vector3 _angles) {
        m_transform.eulerAngles = _angles;
    }

    public void OnBecameVisible() {
        m_logic.m_rotatingItems.Add(this);
    }

    public void OnDisable() {
        m_logic.m_rotatingItems.Remove(this);
    }

    public void OnBecameInvisible() {
        m_logic.m_rotatingItems.Remove(this);
    }
}
