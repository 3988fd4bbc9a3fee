/*
 * Drives one enemy: each frame it picks a living player as target, asks the Seeker for a path
 * there, and starts or stops its attack component by distance. Each physics step it turns toward a
 * stored target yaw and walks along the path's waypoints. update and fixedUpdate are not Unity
 * message names, so they run only when another object calls them. m_ongoingSeekCount counts
 * pending path requests: findAWay raises it, PathComplete lowers it and restarts waypoint walking.
 * Charging, shooting slowdowns and pool reuse all scale speed and cooldown from the stored
 * originals, so multipliers do not compound.
 */
using UnityEngine;
using System.Linq;

public partial class AIController : MonoBehaviour, MovableCharacter {

    /**
     *  AI components
     * */
    public AIAttackMode m_attackMode;
    public AITargetingMode m_targetMode;
    public AIEvasionMode m_evasionMode;

    /// <summary>
    /// Charge factor. With 2, charge turns a speed of 3 into 6 and a cooldown of 1 into 0.5, and
    /// stopCharging reverses both.
    /// </summary>
    public float m_chargingSpeedMultiplier;
    public GameObject m_characterModel;
    public PoolableType m_enemyType;
    public bool m_isDying = false;

    /// <summary>
    /// Path requests still pending; update asks for a new path only while this is 0.
    /// </summary>
    private int m_ongoingSeekCount;
    /// <summary>
    /// Waypoints from the latest PathComplete; null until the first one arrives.
    /// </summary>
    private Vector3[] m_path;
    private GameObject m_target;
    private bool m_isAttacking;
    /// <summary>
    /// Compared inclusively, so a target exactly at this distance counts as in range.
    /// </summary>
    public float m_attackRange;

    /**
     * Internal component references
     * */
    private Transform m_transform;
    private Seeker m_seeker;
    /// <summary>
    /// Awake picks MeleeAttack or ShootAttack from m_attackMode, and every start and stop of an
    /// attack goes through it.
    /// </summary>
    private IAttackMode m_attackComponent;
    private Health m_healthComponent;
    private GameSceneLogicController m_logic;
    private bool m_charging = false;
    /// <summary>
    /// The first activation trigger whose m_targets lists this object, or null when none does.
    /// </summary>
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
    /// <summary>
    /// Index into m_path. PathComplete sets it to 0 and targetNextWaypoint then raises it to 1, so
    /// the path's first point is never walked to.
    /// </summary>
    private int m_currentWayPointIndex;

    private CharacterController m_characterController;
    private bool m_isMoving;
    private bool m_isRotating;

    public float m_movingSpeed;
    /// <summary>
    /// Base that setSpeedMultiplier and onPoolBorrow scale from; the movingSpeed setter writes it
    /// too.
    /// </summary>
    private float m_originalBaseMovingSpeed;
    public float m_rotatingSpeed;

    public bool m_isColliding;
    public bool m_isVisible;

    /// <summary>
    /// fixedUpdate does not walk before this time; meleeAttackMade sets it.
    /// </summary>
    private float m_canWalkTime;

    /// <summary>
    /// End of the attack sprite fade; updateSpriteAlpha reaches 0 here.
    /// </summary>
    private float m_disableSpritesTime;

    /// <summary>
    /// Start of the fade; updateSpriteAlpha is 1 here.
    /// </summary>
    private float m_spriteShowTime;

    private float m_angleChange;

    /// <summary>
    /// Only the y angle is used by fixedUpdate.
    /// </summary>
    private Vector3 m_targetRotation;

    /// <summary>
    /// Fade value from updateSpriteAlpha, 1 at the start of the window and 0 at its end.
    /// </summary>
    private float m_spriteAlpha;

    private float m_r;
    private float m_g;
    private float m_b;

    public bool m_takePhysicalImpactOnHit;

    public float m_attackCooldown;
    /// <summary>
    /// Base that setAttackCooldownMultiplier and onPoolBorrow restore from.
    /// </summary>
    private float m_originalAttackCooldown;

    /// <summary>
    /// Goes through the movingSpeed setter and setAttackCooldown, so the base values change too and
    /// later multipliers scale from the entity's numbers.
    /// </summary>
    public void setAIEntity(AIEntity _entity) {
        movingSpeed = _entity.m_movingSpeed;
        m_rotatingSpeed = _entity.m_rotatingSpeed;
        setAttackCooldown(_entity.m_attackCooldown);
        m_targetMode = _entity.m_targetMode;
    }

    void Awake() {
        m_transform = transform;
        m_logic = FindObjectOfType<GameSceneLogicController>();
        m_seeker = GetComponent<Seeker>();
        // Only one of the two attack components is fetched, chosen by m_attackMode.
        m_attackComponent = m_attackMode == AIAttackMode.Melee ? GetComponent<MeleeAttack>() : GetComponent<ShootAttack>();
        m_characterController = GetComponent<CharacterController>();
        m_AITrigger = FindObjectsOfType<AIActivationTrigger>().FirstOrDefault(t => t.m_targets.Contains(gameObject));
        GetComponent<VisibleIndicator>().setController(this);
        // Captures the inspector values as bases before any multiplier is applied.
        m_originalBaseMovingSpeed = m_movingSpeed;
        m_originalAttackCooldown = m_attackCooldown;
    }

    public void OnPauseGame() {
        m_isPaused = true;
    }

    public void OnResumeGame() {
        m_isPaused = false;
    }

    public void activateAI() {
        m_AIActive = true;
        // Checked first so repeated activation does not list this AI twice.
        if (!m_logic.m_activeAIs.Contains(this)) {
            m_logic.m_activeAIs.Add(this);
        }
    }

    public void deactivateAI() {
        m_AIActive = false;
        m_logic.m_activeAIs.Remove(this);
    }

    public void triggerAIActivationTrigger() {
        m_AITrigger.trigger();
    }

    public void trigger() {
        activateAI();
    }

    public void ignoreCollider(Collider _collider) {
        Physics.IgnoreCollision(m_characterController, _collider);
    }

    /// <summary>
    /// Write-only. Sets the current and the base speed together, so later multipliers start from
    /// this value.
    /// </summary>
    public float movingSpeed {
        set {
            m_movingSpeed = m_originalBaseMovingSpeed = value;
        }
    }

    public float rotatingSpeed {
        set {
            m_rotatingSpeed = value;
        }
    }

    public void onBecameVisible() {
        m_isVisible = true;
    }

    public void onBecameInvisible() {
        m_isVisible = false;
    }

    public void startAttacking(GameObject _target) {
        // Kept in step with the attack component, so updateInMeleeRange only acts when the range
        // state changes.
        m_isAttacking = true;
        m_attackComponent.startAttacking(_target);
    }

    public void stopAttacking() {
        m_isAttacking = false;
        m_attackComponent.stopAttacking();
    }

    /// <summary>
    /// Starts the attack sprite's half-second fade (updateSpriteAlpha) and holds the AI still as long.
    /// </summary>
    public void meleeAttackMade() {
        // Called at t = 10, the sprites fade from 10 to 10.5 and the AI cannot walk until 10.5.
        m_spriteShowTime = Time.time;
        m_disableSpritesTime = m_canWalkTime = Time.time + 0.5f;
    }

    public void animateAOE() {
        // Shares the melee timing: same sprite fade and same half-second stop.
        meleeAttackMade();
    }

    public void fireballShot() {
        meleeAttackMade();
        // update turns the emitter off once this time has passed, one second after the shot.
        m_stopFireballTime = Time.time + 1.0f;
        m_burningEmitter.emit = true;
    }

    public void startMoving(Vector3 _direction) {
        m_isMoving = true;
        m_isRotating = true;

        // Only sets the target yaw; fixedUpdate does the turning and moving.
        this.lookAt(m_transform.position + _direction);
    }

    public void stopMoving() {
        m_isMoving = false;
    }

    public void charge(Vector3 _direction) {
        m_charging = true;
        m_attackCooldown /= m_chargingSpeedMultiplier;
        m_movingSpeed *= m_chargingSpeedMultiplier;
        this.startMoving(_direction);
    }

    public void stopCharging() {
        // Guarded by m_charging so a second call does not scale speed and cooldown back twice.
        if (!m_charging) return;
        m_charging = false;
        m_attackCooldown *= m_chargingSpeedMultiplier;
        m_movingSpeed /= m_chargingSpeedMultiplier;
    }

    public void startRotating(Vector3 _rotation) {
        m_isRotating = true;
        // Turns at once by the given Euler offset, while fixedUpdate keeps easing toward
        // m_targetRotation as long as m_isRotating is set.
        m_transform.Rotate(_rotation);
    }

    public void stopRotating() {
        m_isRotating = false;
    }

    public void setPosition(Vector3 _position) {        
        m_transform.position = _position;
    }

    public void setRotation(Vector3 _rotation) {
        m_transform.eulerAngles = _rotation;
    }

    public void setRotation(Quaternion _rotation) {
        m_transform.rotation = _rotation;
    }

    public void updateInMeleeRange() {
        // Needs a non-null m_target; update calls this only after its null check.
        bool inRange = Vector3.Distance(m_target.transform.position, m_transform.position) <= m_attackRange;
        if (inRange && !m_isAttacking) {
            startAttacking(m_target);
        } else if (!inRange && m_isAttacking) {
            stopAttacking();
        }
    }

    public void updateSpriteAlpha() {
        // With the show time at 10 and the end at 10.5, at t = 10.2 the alpha is 0.3 / 0.5 = 0.6.
        // After 10.5 it is clamped to 0.
        m_spriteAlpha = Mathf.Clamp01((m_disableSpritesTime - Time.time) / (m_disableSpritesTime - m_spriteShowTime));
    }

    public void lookAt(Vector3 _targetPosition) {
        Vector3 direction = _targetPosition - m_transform.position;
        direction.Normalize();
        
        // Atan2(x, z) gives the yaw clockwise from +z, as Unity's y rotation runs. Direction
        // (1,0,0) gives 90 and (-1,0,0) gives -90, which becomes 270. A target at the AI's own
        // position gives a zero direction and a yaw of 0.
        float angle = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
        if (angle < 0.0f) {
            angle += 360.0f;
        }
        this.rotateTo(new Vector3(0.0f, angle, 0.0f));
    }

    public void lookAt(Vector3 _targetPosition, float _correction) {
        Vector3 direction = _targetPosition - m_transform.position;
        direction.Normalize();
        
        float angle = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
        if (angle < 0.0f) {
            angle += 360.0f;
        }
        // The correction may push the sum past 360; MoveTowardsAngle in fixedUpdate still takes
        // the shortest turn.
        this.rotateTo(new Vector3(0.0f, angle + _correction, 0.0f));
    }

    public void rotateTo(Vector3 _rotation) {
        m_targetRotation = _rotation;
    }

    public void update()
    {
        // Nothing is updated while paused, dying or inactive, not even the sprite fade or the
        // emitter.
        if (m_isPaused || m_isDying || !m_AIActive) return;
        updateSpriteAlpha();
        if (m_burningEmitter != null && Time.time >= m_stopFireballTime) {
            m_burningEmitter.emit = false;
        }
        // Only players with health above 0 qualify. Weakest mode sorts by health, any other mode
        // by distance, and the first is taken; OrderBy is stable, so ties keep the player list
        // order. With no living players the target is null.
        m_target = m_logic.m_players.Where(p => p.GetComponent<Health>().m_health > 0).OrderBy(p => m_targetMode == AITargetingMode.Weakest
            ? p.GetComponent<Health>().m_health : Vector3.Distance(p.transform.position, m_transform.position)).FirstOrDefault();
        if (m_target == null) {
            stopMoving();
            return;
        }
        // Requests a path only when none is pending, so at most one is in flight at a time.
        if (m_ongoingSeekCount == 0) {
            findAWay(m_target.transform.position);
        }
        updateInMeleeRange();
    }

    public void fixedUpdate()
    {
        if (m_isPaused || m_isDying || !m_AIActive) return;
        if (m_isRotating) {
            // Turns by at most m_rotatingSpeed degrees per second: at 180 and a 0.02 s step, that
            // is 3.6 degrees per step.
            m_transform.eulerAngles = new Vector3(0, Mathf.MoveTowardsAngle(m_transform.eulerAngles.y, m_targetRotation.y, m_rotatingSpeed * Time.fixedDeltaTime), 0);
        }
        if (m_isMoving && Time.time >= m_canWalkTime) {
            // SimpleMove takes a speed per second and applies gravity, moving along the current
            // facing rather than straight at the waypoint.
            m_characterController.SimpleMove(m_transform.forward * m_movingSpeed);
            if (m_path != null && m_currentWayPointIndex < m_path.Length) {
                lookAt(m_path[m_currentWayPointIndex]);
                // A waypoint counts as reached within one step's travel: at speed 5 and a 0.02 s
                // step, within 0.1 units.
                if (Vector3.Distance(m_transform.position, m_path[m_currentWayPointIndex]) < m_movingSpeed * Time.fixedDeltaTime) {
                    targetNextWaypoint();
                }
            }
        }
    }

    public void impact(Vector3 _impactForce) {
        // Damping grows with the force, so strong hits are pushed back much less than in
        // proportion.
        if (m_takePhysicalImpactOnHit) {
            // Example: a force of magnitude 20 gives strength 1, so the force is scaled by 1/10.5 to
            // about 1.9; a zero force keeps scale 2 and stays zero.
            float strength = _impactForce.magnitude / 20.0f;
            _impactForce *= 1.0f / (0.5f + strength * 10.0f);
            m_characterController.SimpleMove(_impactForce);
        }
    }

    public void findAWay(Vector3 _targetPosition) {
        // Counted before the request, so update does not ask again while this one is pending.
        m_ongoingSeekCount++;
        m_seeker.StartPath(m_transform.position, _targetPosition);
    }

    public void targetNextWaypoint() {
        // Needs m_path to be set. Past the last point the AI stops walking until the next path
        // arrives.
        m_currentWayPointIndex++;
        if (m_currentWayPointIndex < m_path.Length) {
            startMoving(m_path[m_currentWayPointIndex] - m_transform.position);
        } else {
            stopMoving();
        }
    }

    public void PathComplete(Vector3[] _newPoints) {
        // Ends one pending request. The new points replace any path still being walked.
        m_ongoingSeekCount--;
        m_path = _newPoints;
        m_currentWayPointIndex = 0;
        targetNextWaypoint();
    }

    public void death() {
        // Set first so update and fixedUpdate return early from now on, then the AI stops, leaves
        // the active list and goes back to the pool.
        m_isDying = true;
        stopMoving();
        stopAttacking();
        deactivateAI();
        GetComponent<Poolable>().returnToPool();
    }

    public void setSpeedMultiplier(float _speedMultiplier) {
        // Scales from the base rather than the current speed: base 4 with 0.5 gives 2, and 1
        // restores 4. This also replaces any charge speed.
        m_movingSpeed = m_originalBaseMovingSpeed * _speedMultiplier;
    }

    public void onPoolBorrow(PoolTicket _ticket) {
        // Clears the dying flag and any leftover speed or cooldown changes from the object's last
        // use.
        m_isDying = false;
        m_movingSpeed = m_originalBaseMovingSpeed;
        m_attackCooldown = m_originalAttackCooldown;
    }

    public void onPoolReturn() {
        deactivateAI();
    }

    public void setAttackCooldownMultiplier(float _m) {
        // Scales from the stored original, so repeated calls do not compound.
        m_attackCooldown = m_originalAttackCooldown * _m;
    }

    public void setAttackCooldown(float _cd) {
        // Sets the current and the original cooldown together.
        m_attackCooldown = m_originalAttackCooldown = _cd;
    }
}
