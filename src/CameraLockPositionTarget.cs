/*
 * When triggered, locks the scene camera's CameraMovement onto this object's position, and the
 * camera then glides there in its LateUpdate.
 */
using UnityEngine;

public class CameraLockPositionTarget : TriggerTarget {
    private GameObject m_cameraGameObject;
    private CameraMovement m_cameraMovement;
    private GameSceneLogicController m_logic;

    void Awake() {
        m_cameraGameObject = FindObjectOfType<Camera>().gameObject;
        m_cameraMovement = m_cameraGameObject.GetComponent<CameraMovement>();
    }

    public override void trigger() {
        m_cameraMovement.lockCamera(transform.position);
    }
}
