// Builds a scene in code as a Unity scene would hold it, for the example and the tests. An object
// is built off, so its fields are set before its Awake; a prefab stays off.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the object switched off, so AddComponent holds back each component's Awake until
/// SetActive(true), and fields set in between are in place when Awake reads them.
/// </summary>
public static class Scene {
    public static GameObject make(string _name, Vector3 _position = default) {
        GameObject gameObject = new GameObject(_name);
        gameObject.SetActive(false);
        gameObject.transform.position = _position;
        return gameObject;
    }

    // The logic with Main, and two players.
    public static GameSceneLogicController start() {
        // Empties the engine's object list, pause flag and clock, so FindObjectOfType cannot
        // return a component left over from an earlier scene.
        Engine.Clear();
        GameObject logicObject = make("Logic");
        GameSceneLogicController logic = logicObject.AddComponent<GameSceneLogicController>();
        logicObject.AddComponent<Main>();
        logic.m_players = new[] { make("Player 1", new Vector3(0, 0, 10)), make("Player 2", new Vector3(4, 0, 10)) };
        foreach (GameObject player in logic.m_players) {
            player.AddComponent<Collider>();
            // Health copies m_maxHealth into m_health in its Awake, which runs at the SetActive
            // below, so the maximum must be set first.
            player.AddComponent<Health>().m_maxHealth = 100;
            player.SetActive(true);
        }
        // The logic object is switched on after both players, so its components wake with
        // m_players filled and the players already active.
        logicObject.SetActive(true);
        return logic;
    }

    public static CameraMovement camera(GameSceneLogicController _logic) {
        GameObject cameraObject = make("Camera", new Vector3(0, 10, 0));
        cameraObject.AddComponent<Camera>();
        CameraMovement camera = cameraObject.AddComponent<CameraMovement>();
        camera.m_logic = _logic;
        // Bare objects made with new are active at once; only their positions are used.
        camera.m_upperWallTransform = new GameObject().transform;
        camera.m_lowerWallTransform = new GameObject().transform;
        camera.m_leftWallTransform = new GameObject().transform;
        camera.m_rightWallTransform = new GameObject().transform;
        camera.m_cameraAreaTransform = new GameObject().transform;
        camera.m_paddingAreaTransform = new GameObject().AddComponent<CameraPaddingAreaCounter>().transform;
        camera.m_shrinkAreaTransform = new GameObject().transform;
        cameraObject.SetActive(true);
        return camera;
    }

    /// <summary>
    /// Returned switched off, so the caller can use it as a prefab for borrow, which copies it, or
    /// activate it directly.
    /// </summary>
    public static GameObject mummy(Vector3 _position) {
        GameObject mummy = make("Mummy", _position);
        AIController ai = mummy.AddComponent<AIController>();
        (ai.m_movingSpeed, ai.m_rotatingSpeed, ai.m_attackRange) = (5, 720, 1.5f);
        mummy.AddComponent<Seeker>();
        mummy.AddComponent<CharacterController>();
        mummy.AddComponent<VisibleIndicator>();
        mummy.AddComponent<Poolable>();
        (mummy.AddComponent<MeleeAttack>().m_attackDamage, mummy.GetComponent<MeleeAttack>().m_attackCooldown) = (10, 1);
        mummy.AddComponent<Health>().m_maxHealth = 30;
        return mummy;
    }

    // A treasure worth 100 whose pick-up starts waves T, each of one spawner of _enemy at (2, 0, 20).
    public static GameObject treasure<T>(GameObject _enemy, params GameObject[] _listeners) where T : AbstractWave, new() {
        // The spawner prefab stays off; the wave borrows active copies of it, one per spawn point.
        GameObject spawner = make("Spawner");
        spawner.AddComponent<Poolable>();
        spawner.AddComponent<VisibleIndicator>();
        // Ten hit points, so a single damage(10) kills a spawner.
        spawner.AddComponent<Health>().m_maxHealth = 10;
        AiSpawnScript spawnScript = spawner.AddComponent<AiSpawnScript>();
        (spawnScript.spawnTimer, spawnScript.enemyToSpawn) = (1, _enemy);
        // The waves object wakes only at the SetActive below, after its prefab, listeners and
        // spawn points are set.
        T waves = make("Waves").AddComponent<T>();
        (waves.m_spawnerPrefab, waves.m_listeners) = (spawner, _listeners);
        waves.m_spawnPoints = new[] { make("Spawn point", new Vector3(2, 0, 20)).transform };
        waves.gameObject.SetActive(true);
        GameObject treasure = make("Treasure");
        MissionStartTriggerTreasure pickup = treasure.AddComponent<MissionStartTriggerTreasure>();
        (pickup.m_waveSystemGameObject, pickup.m_shadowBlob, pickup.m_score, pickup.sfxPickUp) = (waves.gameObject, new GameObject("Shadow"), 100, make("Sound"));
        treasure.SetActive(true);
        return treasure;
    }

    /// <summary>
    /// The engine detects no contacts, so the entry is delivered by hand with the visitor's
    /// collider; a mummy's CharacterController counts as that Collider.
    /// </summary>
    public static void enter(GameObject _trigger, GameObject _visitor) {
        _trigger.SendMessage("OnTriggerEnter", _visitor.GetComponent<Collider>());
    }

    /// <summary>
    /// Each frame adds 0.02 s, so 50 frames make one second.
    /// </summary>
    public static void frames(int _count) {
        for (int i = 0; i < _count; i++) Engine.Frame();
    }

    public static float health(GameObject _object) {
        return _object.GetComponent<Health>().m_health;
    }

    /// <summary>
    /// Pooled clones keep the prefab's name and count here; switched-off prefabs do not.
    /// </summary>
    public static int active(string _name) {
        return Engine.objects.Count(o => o.name == _name && o.activeSelf);
    }
}
