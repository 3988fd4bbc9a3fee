using UnityEngine;

public partial class AIController : MonoBehaviour, MovableCharacter {

    /**
     *  AI components
     * */
    public AIAttackMode m_attackMode;
    public AITargetingMode m_targetMode;
    public AIEvasionMode m_evasionMode;

    public float m_chargingSpeedMultiplier;
    public GameObject m_characterModel;
    public PoolableType m_enemyType;
    public bool m_isDying = false;

    private int m_ongoingSeekCount;

    /**
     * Internal component references
     * */
    private Transform m_transform;
    private Seeker m_seeker;
    private IAttackMode m_attackComponent;
    private Health m_healthComponent;
    private GameSceneLogicController m_logic;
    private bool m_charging = false;
    private AIActivationTrigger m_AITrigger;
    private int m_originalLayer;

    private Transform m_muzzleTransform;
    private float m_stopFireballTime;
    private Transform m_attackSpriteTransform;
    private GameObject m_attackSprite;
    private Renderer m_renderer;

    public ParticleEmitter m_burningEmitter;

    public bool m_AIActive;
    private bool m_isPaused;
    private int m_currentWayPointIndex;

    private CharacterController m_characterController;
    private bool m_isMoving;
    private bool m_isRotating;

    public float m_movingSpeed;
    private float m_originalBaseMovingSpeed;
    public float m_rotatingSpeed;

    public bool m_isColliding;
    public bool m_isVisible;

    private float m_canWalkTime;

    private float m_disableSpritesTime;

    private float m_spriteShowTime;

    private float m_angleChange;

    /// <summary>
    /// Yaw that rotateTo set; the AI turns toward it while rotating.
    /// </summary>
    private Vector3 m_targetRotation;

    private float m_spriteAlpha;

    private float m_r;
    private float m_g;
    private float m_b;

    public bool m_takePhysicalImpactOnHit;

    public float m_attackCooldown;
    private float m_originalAttackCooldown;

    public void setAIEntity(AIEntity _entity) {
        
    }

    void Awake() {
        m_transform = transform;
        m_logic = FindObjectOfType<GameSceneLogicController>();
    }

    public void OnPauseGame() {
    }

    public void OnResumeGame() {
    }

    public void activateAI() {
        m_AIActive = true;
        if (!m_logic.m_activeAIs.Contains(this)) {
            m_logic.m_activeAIs.Add(this);
        }
    }

    public void deactivateAI() {
        m_AIActive = false;
        m_logic.m_activeAIs.Remove(this);
    }

    public void triggerAIActivationTrigger() {
    }

    public void trigger() {

    }

    public void ignoreCollider(Collider _collider) {
    }

    public float movingSpeed {
        set {
        }
    }

    public float rotatingSpeed {
        set {
        }
    }

    public void onBecameVisible() {
    }

    public void onBecameInvisible() {
    }

    public void startAttacking(GameObject _target) {
    }

    public void stopAttacking() {
    }

    public void meleeAttackMade() {
    }

    public void animateAOE() {
    }

    public void fireballShot() {
    }

    /// <summary>
    /// Faces the move direction first; the actual movement is driven elsewhere by the moving and
    /// rotating flags set here.
    /// </summary>
    public void startMoving(Vector3 _direction) {
        m_isMoving = true;
        m_isRotating = true;

        this.lookAt(m_transform.position + _direction);
    }

    public void stopMoving() {
    }

    /// <summary>
    /// Scales cooldown down and speed up by the same multiplier, so a multiplier of 2 halves the
    /// cooldown and doubles the speed. A multiplier of zero makes the cooldown divide by zero.
    /// </summary>
    public void charge(Vector3 _direction) {
        m_charging = true;
        // Each call divides again, so charging twice without restoring compounds the change.
        m_attackCooldown /= m_chargingSpeedMultiplier;
        m_movingSpeed *= m_chargingSpeedMultiplier;
        this.startMoving(_direction);
    }

    public void stopCharging() {
    }

    /// <summary>
    /// Rotation is applied at once as a relative Euler step, not interpolated.
    /// </summary>
    public void startRotating(Vector3 _rotation) {
        m_isRotating = true;
        m_transform.Rotate(_rotation);
    }

    public void stopRotating() {
    }

    public void setPosition(Vector3 _position) {        
    }

    public void setRotation(Vector3 _rotation) {
        m_transform.eulerAngles = _rotation;
    }

    public void setRotation(Quaternion _rotation) {
        m_transform.rotation = _rotation;
    }

    public void updateInMeleeRange() {
    }

    public void updateSpriteAlpha() {
    }

    /// <summary>
    /// Turns only around the vertical axis; height difference to the target is ignored.
    /// </summary>
    public void lookAt(Vector3 _targetPosition) {
        Vector3 direction = _targetPosition - m_transform.position;
        direction.Normalize();
        
        // Atan2(x, z) measures from +Z toward +X, matching Unity's yaw, e.g. direction (1,0,0)
        // gives 90 degrees.
        float angle = (Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg);
        // Maps the -180..180 result into 0..360, e.g. -90 becomes 270.
        if (angle < 0.0f) {
            angle += 360.0f;
        }
        this.rotateTo(new Vector3(0.0f, angle, 0.0f));
    }

    /// <summary>
    /// Same as lookAt, plus a fixed yaw offset in degrees; the sum may leave the 0..360 range.
    /// </summary>
    public void lookAt(Vector3 _targetPosition, float _correction) {
        Vector3 direction = _targetPosition - m_transform.position;
        direction.Normalize();
        
        float angle = (Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg);
        if (angle < 0.0f) {
            angle += 360.0f;
        }
        this.rotateTo(new Vector3(0.0f, angle + _correction, 0.0f));
    }

    public void rotateTo(Vector3 _rotation) {
        m_targetRotation = _rotation;
    }

    public void update()
    {
    }

    public void fixedUpdate()
    {
    }

    /// <summary>
    /// Only bodies flagged to take impact are pushed; the force is damped more the stronger it is.
    /// </summary>
    public void impact(Vector3 _impactForce) {
        if (m_takePhysicalImpactOnHit) {
            // Example: a force of magnitude 20 gives foo 1, so the force is scaled by 1/10.5 to
            // about 1.9; a zero force keeps scale 2 and stays zero.
            float foo = (_impactForce.magnitude / 20.0f);
            _impactForce *= 1.0f / (0.5f + foo * 10.0f);
            // SimpleMove treats the vector as a velocity and applies gravity, ignoring its y part.
            m_characterController.SimpleMove(_impactForce);
        }
    }

    public void findAWay(Vector3 _targetPosition) {
        
    }

    public void targetNextWaypoint() {
        
    }

    public void PathComplete(Vector3[] _newPoints) {
        
    }

    public void death() {
        
    }

    public void setSpeedMultiplier(float _speedMultiplier) {
    }

    public void onPoolBorrow(PoolTicket _ticket) {

    }

    public void onPoolReturn() {
        
    }

    public void setAttackCooldownMultiplier(float _m) {
    }

    public void setAttackCooldown(float _cd) {
    }
}
