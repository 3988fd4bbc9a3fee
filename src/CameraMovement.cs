/*
 * Top-down camera that follows the players' midpoint with lead and friction, and rises or sinks
 * with how far the players spread. LateUpdate keeps an order: sync the yaw, recompute the view's
 * ground footprint from the current height, zoom, then either glide to a lock position or follow
 * the midpoint, and finally place the four walls and three areas on that footprint. lockCamera and
 * unLockCamera switch between the two modes, and unlocking restores the height saved when the lock
 * began.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraMovement : MonoBehaviour {

    /// <summary>
    /// Seconds of midpoint history kept to measure recent movement.
    /// </summary>
    private const float m_latestPlayerMidPointsCollectTime = 1.5f;
    /// <summary>
    /// Movement over the history window above this distance raises the lead factor, and movement
    /// below it lowers it.
    /// </summary>
    private const float m_compensationThreshold = 1.0f;

    /// <summary>
    /// Share of the gap to the target closed each frame while following.
    /// </summary>
    private float m_cameraFriction;
    private float m_cameraDiffMultiplier;

    private Transform m_transform;
    
    private float m_velocityCompensationSpeed;
    private float m_compensationFactor;
    private float[] m_playerAngles;
    private float m_playerAngleVariance;

    /// <summary>
    /// Kept in step with the timestamp queue: same length, oldest sample at the front.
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

    private float m_preLockHeight;

    private float m_targetSeekSpeed;

    private bool m_synced;

    public bool m_omitUpdate;

    private bool m_firstUpdate;

    private float m_cameraMaxRising;
    private float m_zoomOutThreshold;
    private float m_zoomInThreshold;

    private Vector3 m_zeroLevelSize; // the view's width (x) and depth (z) on the ground
    private Vector3? m_lockPosition; // null while the camera follows the players

    Transform[] walls() {
        return new[] { m_upperWallTransform, m_lowerWallTransform, m_leftWallTransform, m_rightWallTransform };
    }

    void Awake() {
        m_transform = transform;
        m_camera = GetComponent<Camera>();
        m_cameraFriction = 0.1f;
        m_cameraDiffMultiplier = 0.5f;
        m_velocityCompensationSpeed = 1;
        m_cameraZoomSpeed = 5;
        m_cameraMaxRising = 10;
        m_zoomOutThreshold = 0.8f;
        m_zoomInThreshold = 0.5f;
        m_targetSeekSpeed = 10;
        m_latestPlayerMidPoints = new Queue();
        m_latestPlayerMidPointsTimestamps = new Queue();
        m_firstUpdate = true;
    }

    void updateOrientationToLogic() {
        // The camera looks straight down (x 90) with the yaw the logic controller sets.
        m_synced = m_transform.eulerAngles.y == m_logic.m_orientation;
        m_transform.eulerAngles = new Vector3(90, m_logic.m_orientation, 0);
        foreach (Transform wall in walls()) {
            // Walls take the camera's yaw without its 90-degree tilt.
            wall.eulerAngles = m_transform.eulerAngles - new Vector3(90, 0, 0);
        }
    }

    void Start() {
        // The starting height is the lowest the zoom can go.
        m_cameraOriginalHeight = m_cameraCurrentHeight = m_transform.position.y;
        // Sized once at Start, so updateZoom reads exactly this many players.
        m_playerAngles = new float[m_logic.m_players.Length];
    }

    void LateUpdate() {
        if (m_omitUpdate) return;
        updateOrientationToLogic();
        updateCameraZeroLevelBorders();
        Vector3 midPoint = m_logic.getPlayersMidPoint();
        updateZoom(midPoint);
        if (m_lockPosition.HasValue) {
            Vector3 target = m_lockPosition.Value;
            target.y = m_cameraCurrentHeight;
            // Locked: moves at 10 units per second toward the lock point, keeping the current zoom
            // height.
            m_transform.position = Vector3.MoveTowards(m_transform.position, target, m_targetSeekSpeed * Time.deltaTime);
        } else {
            m_latestPlayerMidPoints.Enqueue(midPoint);
            m_latestPlayerMidPointsTimestamps.Enqueue(Time.time);
            removeOldTrackingPoints();
            // Displacement from the oldest sample in the window, roughly the movement of the last
            // 1.5 seconds.
            Vector3 movement = midPoint - (Vector3)m_latestPlayerMidPoints.Peek();
            m_latestPlayerMidPointsMagnitude = movement.magnitude;
            updateVelocityCompensation();
            // Leads ahead of the players: a movement of (4,0,0) with a factor of 1 puts the target
            // 2 units ahead of the midpoint.
            setCameraTarget(midPoint + movement * (m_compensationFactor * m_cameraDiffMultiplier));
        }
        updateCameraWallsAndArea();
    }

    void updateCameraZeroLevelBorders() {
        // Ground depth of the view is 2·h·tan(fov/2). At h = 10 and fov 60 that is about 11.55,
        // and the width is that times the aspect.
        float depth = 2 * m_transform.position.y * Mathf.Tan(m_camera.fieldOfView / 2 * Mathf.Deg2Rad);
        m_zeroLevelSize = new Vector3(depth * m_camera.aspect, 1, depth);
    }

    void updateCameraWallsAndArea() {
        // Ground point straight below the camera.
        Vector3 center = m_transform.position - new Vector3(0, m_transform.position.y, 0);
        Quaternion turn = m_upperWallTransform.rotation;
        // Half extents turned by the walls' yaw, so the walls sit on the rotated view's edges.
        Vector3 up = turn * new Vector3(0, 0, m_zeroLevelSize.z / 2);
        Vector3 right = turn * new Vector3(m_zeroLevelSize.x / 2, 0, 0);
        m_upperWallTransform.position = center + up;
        m_lowerWallTransform.position = center - up;
        m_rightWallTransform.position = center + right;
        m_leftWallTransform.position = center - right;
        foreach (Transform area in new[] { m_cameraAreaTransform, m_paddingAreaTransform, m_shrinkAreaTransform }) {
            area.position = center;
            area.localScale = m_zeroLevelSize;
        }
    }

    void changeCameraHeightBy(float _change) {
        // At an original height of 20, the height stays within 20 to 30.
        m_cameraCurrentHeight = Mathf.Clamp(m_cameraCurrentHeight + _change, m_cameraOriginalHeight, m_cameraOriginalHeight + m_cameraMaxRising);
    }

    void updateZoom(Vector3 _midPoint) {
        m_playerAngleVariance = 0;
        for (int i = 0; i < m_playerAngles.Length; i++) {
            Vector3 offset = m_logic.m_players[i].transform.position - _midPoint;
            // Angle of the player around the midpoint, measured relative to the camera's yaw.
            float angle = m_playerAngles[i] = Mathf.Atan2(offset.x, offset.z) - m_transform.eulerAngles.y * Mathf.Deg2Rad;
            // How far toward the view's border the player stands: 1 is on it.
            float spread = 2 * offset.magnitude * Mathf.Max(Mathf.Abs(Mathf.Sin(angle)) / m_zeroLevelSize.x, Mathf.Abs(Mathf.Cos(angle)) / m_zeroLevelSize.z);
            m_playerAngleVariance = Mathf.Max(m_playerAngleVariance, spread);
        }
        // Hysteresis: above 0.8 the camera rises at 5 per second, below 0.5 it sinks, and in
        // between it holds. A player 3 units from the midpoint along a view depth of 10 gives
        // 2·3/10 = 0.6 and holds.
        if (m_playerAngleVariance > m_zoomOutThreshold) {
            changeCameraHeightBy(m_cameraZoomSpeed * Time.deltaTime);
        } else if (m_playerAngleVariance < m_zoomInThreshold) {
            changeCameraHeightBy(-m_cameraZoomSpeed * Time.deltaTime);
        }
    }

    void removeOldTrackingPoints() {
        // The sample just enqueued always carries the current time, so it is never dropped and
        // Peek never meets an empty queue.
        while ((float)m_latestPlayerMidPointsTimestamps.Peek() < Time.time - m_latestPlayerMidPointsCollectTime) {
            m_latestPlayerMidPoints.Dequeue();
            m_latestPlayerMidPointsTimestamps.Dequeue();
        }
    }

    void updateVelocityCompensation() {
        float change = m_velocityCompensationSpeed * Time.deltaTime;
        // Ramps toward 1 at one unit per second while the players move, and toward 0 otherwise;
        // half a second of movement gives 0.5.
        m_compensationFactor = Mathf.Clamp01(m_compensationFactor + (m_latestPlayerMidPointsMagnitude > m_compensationThreshold ? change : -change));
    }

    public void setCameraTarget(Vector3 _position) {
        _position.y = m_cameraCurrentHeight;
        // The first call snaps straight to the target; later calls close 10% of the gap each
        // frame.
        m_transform.position = m_firstUpdate ? _position : m_transform.position + (_position - m_transform.position) * m_cameraFriction;
        m_firstUpdate = false;
    }

    public void lockCamera(Vector3 _position) {
        // Saves the zoom height so unLockCamera can restore it.
        m_preLockHeight = m_cameraCurrentHeight;
        m_lockPosition = _position;
    }

    public void unLockCamera() {
        // Without a lock there is no saved height to restore.
        if (!m_lockPosition.HasValue) return;
        m_cameraCurrentHeight = m_preLockHeight;
        m_lockPosition = null;
    }

    public void disableWalls() {
        foreach (Transform wall in walls()) {
            wall.gameObject.SetActive(false);
        }
    }

    public void enableWalls() {
        foreach (Transform wall in walls()) {
            wall.gameObject.SetActive(true);
        }
    }
}
