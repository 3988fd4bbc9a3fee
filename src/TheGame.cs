using UnityEngine;

/// <summary>
/// Created by Main; runs the per-frame work that no Unity message runs by itself.
/// </summary>
public class TheGame {
    private GameSceneLogicController m_logic;

    public TheGame() {
        m_logic = Object.FindObjectOfType<GameSceneLogicController>();
    }

    public void update() {
        foreach (AIController ai in m_logic.m_activeAIs.ToArray()) {
            ai.update();
        }
    }

    public void fixedUpdate() {
        foreach (AIController ai in m_logic.m_activeAIs.ToArray()) {
            ai.fixedUpdate();
        }
    }
}
