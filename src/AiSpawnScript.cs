using UnityEngine;

/// <summary>
/// Spawner that produces enemyToSpawn on a timer while active and not blocked.
/// </summary>
public class AiSpawnScript : MonoBehaviour {

    public float spawnTimer;
    public GameObject enemyToSpawn;
    public Renderer spawnMaterial;

    /// <summary>
    /// Game time before which no new spawn may happen.
    /// </summary>
    private float m_nextPossibleSpawnTime;
    /// <summary>
    /// Set while something collides with the spawner so spawns do not overlap it.
    /// </summary>
    private bool spawnBlocked;

    private bool isActive;
    private bool m_isPaused;

    private GameSceneLogicController m_logic;

    private AIActivationTrigger m_AITrigger;

    private Renderer m_renderer;

    private AbstractWave m_wave;

    /// <summary>
    /// Set through the visibility callbacks of a VisibleIndicator.
    /// </summary>
    public bool m_isVisible;

    void Awake() {
        
        
    }

    public void OnPauseGame() {
    }

    public void OnResumeGame() {
    }

    public void setWave(AbstractWave _wave) {
    }

    public void activateAI() {
        
    }

    public void deactivateAI() {
        
    }

    public void onBecameVisible() {
    }

    public void onBecameInvisible() {
    }

    void Update () {
    }

    void Spawn() {
    }

    void OnCollisionEnter(Collision c){
    }

    void OnCollisionExit(Collision c){
    }

    public void death() {
        
    }

    public void onPoolBorrow(PoolTicket _ticket) {

    }

    public void onPoolReturn() {

    }
    public void rotateAwayFromWalls() {
        
    }
}
