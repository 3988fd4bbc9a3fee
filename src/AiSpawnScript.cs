/*
 * Spawns pooled enemies at its own position while active, at most once every spawnTimer seconds,
 * and never while a collision is touching it. Each spawn borrows the prefab from the logic
 * controller and sends it activateAI. The spawner is itself pooled: borrowing and returning it
 * deactivate it and clear its timer and block, and its death returns it to the pool and tells its
 * wave.
 */
using UnityEngine;

public class AiSpawnScript : MonoBehaviour {

    public float spawnTimer;
    public GameObject enemyToSpawn;
    public Renderer spawnMaterial;

    private float m_nextPossibleSpawnTime;
    private bool spawnBlocked;

    private bool isActive;
    private bool m_isPaused;

    private GameSceneLogicController m_logic;

    private AIActivationTrigger m_AITrigger;

    private Renderer m_renderer;

    private AbstractWave m_wave;

    public bool m_isVisible;

    void Awake() {
        m_logic = FindObjectOfType<GameSceneLogicController>();
        GetComponent<VisibleIndicator>().setController(this);
    }

    public void OnPauseGame() {
        m_isPaused = true;
    }

    public void OnResumeGame() {
        m_isPaused = false;
    }

    public void setWave(AbstractWave _wave) {
        m_wave = _wave;
    }

    public void activateAI() {
        isActive = true;
    }

    public void deactivateAI() {
        isActive = false;
    }

    public void onBecameVisible() {
        m_isVisible = true;
    }

    public void onBecameInvisible() {
        m_isVisible = false;
    }

    void Update () {
        // Four conditions must all hold: active, not paused, not blocked, and the timer has run
        // out.
        if (isActive && !m_isPaused && !spawnBlocked && Time.time >= m_nextPossibleSpawnTime) {
            Spawn();
        }
    }

    void Spawn() {
        // With spawnTimer 3, a spawn at t = 5 allows the next at t = 8.
        m_nextPossibleSpawnTime = Time.time + spawnTimer;
        m_logic.borrow(enemyToSpawn, transform.position, transform.rotation).SendMessage("activateAI");
    }

    void OnCollisionEnter(Collision c){
        // Any collision blocks spawning until a collision exits.
        spawnBlocked = true;
    }

    void OnCollisionExit(Collision c){
        spawnBlocked = false;
    }

    public void death() {
        GetComponent<Poolable>().returnToPool();
        // Only a spawner that was given a wave reports its death.
        if (m_wave != null) {
            m_wave.spawnerDied();
        }
    }

    public void onPoolBorrow(PoolTicket _ticket) {
        // Also clears the wave, so a reused spawner reports only to a wave set after this borrow.
        onPoolReturn();
        m_wave = null;
    }

    public void onPoolReturn() {
        deactivateAI();
        spawnBlocked = false;
        // A time of 0 lets the first spawn happen as soon as the spawner is activated.
        m_nextPossibleSpawnTime = 0;
    }
    public void rotateAwayFromWalls() {
        Vector3 direction = m_logic.getPlayersMidPoint() - transform.position;
        // Faces the players' midpoint, with the yaw taken from Atan2(x, z) as in
        // AIController.lookAt.
        transform.eulerAngles = new Vector3(0, Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg, 0);
    }
}
