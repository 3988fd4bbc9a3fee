using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Follows the players' midpoint with smoothing, zooms by height to keep them in view and moves
/// boundary walls with the view.
/// </summary>
public class CameraMovement : MonoBehaviour {

    /// <summary>
    /// Seconds of recent midpoints kept for velocity compensation; older ones are removed.
    /// </summary>
    private const float m_latestPlayerMidPointsCollectTime = 1.5f;
    /// <summary>
    /// Compensation only starts once the tracked movement exceeds this amount.
    /// </summary>
    private const float m_compensationThreshold = 1.0f;

    private float m_cameraFriction;
    private float m_cameraDiffMultiplier;

    private Transform m_transform;
    
    private float m_velocityCompensationSpeed;
    private float m_compensationFactor;
    /// <summary>
    /// Player directions seen from the midpoint; their spread decides whether players move apart.
    /// </summary>
    private float[] m_playerAngles;
    private float m_playerAngleVariance;

    /// <summary>
    /// Recent midpoints and their timestamps are kept in matching order and must be added and
    /// removed together.
    /// </summary>
    private Queue m_latestPlayerMidPoints;
    private float m_latestPlayerMidPointsMagnitude;
    private Queue m_latestPlayerMidPointsTimestamps;

    public GameSceneLogicController m_logic;

    private float m_cameraOriginalHeight;

    private float m_cameraCurrentHeight;

    private Camera m_camera;

    private float m_cameraZoomSpeed;

    public Transform m_upperWallTransform;
    public Transform m_lowerWallTransform;
    public Transform m_leftWallTransform;
    public Transform m_rightWallTransform;
    public Transform m_cameraAreaTransform;

    public Transform m_paddingAreaTransform;
    public Transform m_shrinkAreaTransform;

    /// <summary>
    /// Height before a lock, restored by unLockCamera.
    /// </summary>
    private float m_preLockHeight;

    private float m_targetSeekSpeed;

    /// <summary>
    /// Whether camera and walls are in step with the logic orientation.
    /// </summary>
    private bool m_synced;

    /// <summary>
    /// Skips the late update while set, so other code can drive the camera.
    /// </summary>
    public bool m_omitUpdate;

    /// <summary>
    /// Lets the first frame snap straight to its target instead of smoothing.
    /// </summary>
    private bool m_firstUpdate;

    private float m_cameraMaxRising;
    /// <summary>
    /// Zoom thresholds; the gap between them keeps the camera from swapping in and out every frame.
    /// </summary>
    private float m_zoomOutThreshold;
    private float m_zoomInThreshold;

    void Awake() {

    }

    void updateOrientationToLogic() {
        
    }

    void Start() {

    }

    /// <summary>
    /// Runs in LateUpdate so it uses player positions after their Update.
    /// </summary>
    void LateUpdate() {
        
    }

    void updateCameraZeroLevelBorders() {

    }

    void updateCameraWallsAndArea() {
        
    }

    void changeCameraHeightBy(float _change) {
        
    }

    void updateZoom() {
        
    }

    void removeOldTrackingPoints() {
        
    }

    void updateVelocityCompensation() {
        
    }

    public void setCameraTarget(Vector3 _position) {
        
    }

    public void lockCamera(Vector3 _position) {
        
    }

    public void unLockCamera() {
        
    }

    public void disableWalls() {
        
    }

    public void enableWalls() {
        
    }
}
