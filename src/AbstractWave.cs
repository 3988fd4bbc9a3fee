/*
 * startWaves begins wave 0. Each wave sets the alive count to the number of spawn points, passes
 * its index to every listener's IListenerDispatcher, then borrows one spawner per point from the
 * logic's pool, links it back with setWave, turns it from the walls and activates it. Each
 * spawnerDied counts one down; at zero the next wave starts unless isLastWave holds. m_logic is
 * set in Awake, so the object must be active first.
 */
using UnityEngine;

/// <summary>
/// Each wave borrows a spawner at every spawn point; when all of them have died, the next starts.
/// </summary>
public abstract class AbstractWave : MonoBehaviour {
    public GameObject m_spawnerPrefab;
    public Transform[] m_spawnPoints;
    public GameObject[] m_listeners;

    protected int m_waveIndex;
    private int m_spawnersAlive;
    private GameSceneLogicController m_logic;

    void Awake() {
        m_logic = FindObjectOfType<GameSceneLogicController>();
    }

    protected abstract bool isLastWave();

    public void startWaves() {
        startWave(0);
    }

    private void startWave(int _waveIndex) {
        m_waveIndex = _waveIndex;
        m_spawnersAlive = m_spawnPoints.Length;
        foreach (GameObject listener in m_listeners) {
            listener.GetComponent<IListenerDispatcher>().handleEvent(_waveIndex);
        }
        foreach (Transform point in m_spawnPoints) {
            AiSpawnScript spawner = m_logic.borrow(m_spawnerPrefab, point.position, point.rotation).GetComponent<AiSpawnScript>();
            spawner.setWave(this);
            spawner.rotateAwayFromWalls();
            spawner.activateAI();
        }
    }

    public void spawnerDied() {
        m_spawnersAlive--;
        // With no spawn points no spawner ever reports, so nothing after wave 0 starts.
        if (m_spawnersAlive == 0 && !isLastWave()) {
            startWave(m_waveIndex + 1);
        }
    }
}
