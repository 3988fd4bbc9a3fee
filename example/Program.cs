// Plays the host's part: builds a small scene in code, as a Unity scene would hold it, runs frames
// through the engine stand-in's loop and prints what happens.
using System.Linq;
using UnityEngine;

// An object is built off, so its fields are set before its Awake; a prefab stays off.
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
    ai.m_attackCooldown = 1.5f;
    MeleeAttack melee = mummy.AddComponent<MeleeAttack>();
    melee.m_attackDamage = 5;
    melee.m_attackCooldown = 1;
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

// A mummy that blasts around itself; the waves bring melee ones.
GameObject blaster = Mummy(new Vector3(8, 0, 14));
blaster.GetComponent<AIController>().m_attackMode = AIAttackMode.Shoot;
blaster.AddComponent<ShootAttack>();
MummyAOEAttack blast = blaster.AddComponent<MummyAOEAttack>();
blast.m_aoeRadius = 3;
blast.m_aoeDamage = 8;
blast.m_AOEBlastEffect = Make("Blast effect", Vector3.zero);
blast.m_AOEExplosionSoundPrefabs = new[] { Make("Blast sound", Vector3.zero) };
blaster.SetActive(true);

// On the players' way: a door that wakes the blaster, a key, and an exit to level 2.
GameObject door = Make("Door", new Vector3(0, 0, 5));
door.AddComponent<Door>().m_logic = logic;
door.GetComponent<Door>().m_triggerTargets = new[] { blaster };
door.SetActive(true);
GameObject key = Make("Key", new Vector3(0, 0, 5));
key.AddComponent<InventoryItem>().sfxPickUp = blast.m_AOEExplosionSoundPrefabs[0];
key.SetActive(true);
GameObject exit = Make("Exit", new Vector3(0, 0, 5));
exit.AddComponent<ExitScript>().m_exitToLevel = (Level)2;
exit.SetActive(true);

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
treasure.SetActive(true);

for (int frame = 1; frame <= 250; frame++) {
    if (frame == 10 || frame == 250) {
        players[0].transform.position = treasure.transform.position;
        foreach (GameObject touched in frame == 10 ? new[] { door, key, treasure } : new[] { exit }) {
            touched.SendMessage("OnTriggerEnter", players[0].GetComponent<Collider>());
        }
        Debug.Log($"{players[0].name}: score {logic.m_score}, {logic.m_inventory.Count} item, level {Application.loadedLevel}");
    }
    Engine.Frame();
    if (frame % 50 == 0) {
        Debug.Log($"t={Time.time:F1}s: mummies at " + string.Join(" ", Engine.objects.Where(o => o.activeSelf && o.name == "Mummy")
            .Select(o => o.transform.position)) + "; health " + string.Join(", ", players.Select(p => p.GetComponent<Health>().m_health)));
    }
}
