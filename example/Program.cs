// Plays the host's part: builds a small scene in code, as a Unity scene would hold it, runs frames
// through the engine stand-in's loop and prints what happens.
using System.Linq;
using UnityEngine;

// An object is built switched off, so its inspector fields are set before its Awake; a prefab
// stays off.
GameObject Make(string _name, Vector3 _position) {
    GameObject gameObject = new GameObject(_name);
    gameObject.SetActive(false);
    gameObject.transform.position = _position;
    return gameObject;
}

GameObject Mummy(Vector3 _position) {
    GameObject mummy = Make("Mummy", _position);
    AIController ai = mummy.AddComponent<AIController>();
    ai.m_movingSpeed = 4;
    ai.m_rotatingSpeed = 360;
    ai.m_attackRange = 1.5f;
    mummy.AddComponent<MeleeAttack>();
    mummy.AddComponent<VisibleIndicator>();
    mummy.AddComponent<Seeker>();
    mummy.AddComponent<CharacterController>();
    mummy.AddComponent<Health>().m_maxHealth = 30;
    mummy.AddComponent<Poolable>();
    return mummy;
}

GameObject logicObject = Make("Logic", Vector3.zero);
GameSceneLogicController logic = logicObject.AddComponent<GameSceneLogicController>();
logicObject.AddComponent<Main>();
GameObject[] players = { Make("Player 1", new Vector3(0, 0, 10)), Make("Player 2", new Vector3(4, 0, 10)) };
foreach (GameObject player in players) {
    player.AddComponent<Collider>();
    player.AddComponent<Health>().m_maxHealth = 100;
    player.SetActive(true);
}
logic.m_players = players;
logicObject.SetActive(true);

GameObject enemy = Mummy(new Vector3(0, 0, -10));
enemy.SetActive(true);
enemy.GetComponent<AIController>().activateAI();

// A treasure whose pick-up starts two waves, each of one spawner of mummies.
GameObject spawner = Make("Spawner", Vector3.zero);
spawner.AddComponent<Poolable>();
spawner.AddComponent<VisibleIndicator>();
spawner.AddComponent<Health>().m_maxHealth = 20;
AiSpawnScript spawnScript = spawner.AddComponent<AiSpawnScript>();
spawnScript.spawnTimer = 1;
spawnScript.enemyToSpawn = Mummy(Vector3.zero);
GameObject waveObject = Make("Waves", Vector3.zero);
WaveSystem waves = waveObject.AddComponent<WaveSystem>();
waves.m_waveCount = 2;
waves.m_spawnerPrefab = spawner;
waves.m_spawnPoints = new[] { Make("Spawn point", new Vector3(10, 0, -5)).transform };
waves.m_listeners = new GameObject[0];
waveObject.SetActive(true);
GameObject treasure = Make("Treasure", new Vector3(0, 0, 5));
MissionStartTriggerTreasure pickup = treasure.AddComponent<MissionStartTriggerTreasure>();
pickup.m_waveSystemGameObject = waveObject;
pickup.m_shadowBlob = new GameObject("Shadow blob");
pickup.m_score = 500;
pickup.sfxPickUp = Make("Pick-up sound", Vector3.zero);
pickup.sfxPickUp.AddComponent<DieAfter>().m_aliveTime = 1;
treasure.SetActive(true);

for (int frame = 1; frame <= 150; frame++) {
    if (frame == 10) {
        players[0].transform.position = treasure.transform.position;
        treasure.SendMessage("OnTriggerEnter", players[0].GetComponent<Collider>());
        Debug.Log($"{players[0].name} picks up the treasure: score {logic.m_score}");
    }
    if (frame == 100) {
        Debug.Log("The spawner is destroyed");
        Object.FindObjectOfType<AiSpawnScript>().GetComponent<Health>().damage(20);
    }
    Engine.Frame();
    if (frame % 25 == 0) {
        GameObject[] mummies = Engine.objects.Where(o => o.activeSelf && o.name == "Mummy").ToArray();
        Debug.Log($"t={Time.time:F1}s: {mummies.Length} mummies, the first at {mummies[0].transform.position}, "
            + $"{Vector3.Distance(mummies[0].transform.position, players[0].transform.position):F1} from {players[0].name}");
    }
}
