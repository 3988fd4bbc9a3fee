using UnityEngine;

/// <summary>
/// Trigger target that locks the camera to this object's position.
/// </summary>
public class CameraLockPositionTarget : TriggerTarget {
    private GameObject m_cameraGameObject;
    private CameraMovement m_cameraMovement;
    private GameSceneLogicController m_logic;

    void Awake() {
        
    }

    public override void trigger() {
        
    }
}
