namespace Tests;

using UnityEngine;
using Xunit;

public class SpawningTests {
    static GameObject pooled(string _name) {
        GameObject prefab = Scene.make(_name);
        prefab.AddComponent<Poolable>();
        return prefab;
    }

    static GameObject spawnerPrefab() {
        GameObject prefab = pooled("Spawner");
        AiSpawnScript spawner = prefab.AddComponent<AiSpawnScript>();
        spawner.spawnTimer = 1;
        spawner.enemyToSpawn = pooled("Enemy");
        prefab.AddComponent<Health>().m_maxHealth = 10;
        prefab.AddComponent<VisibleIndicator>();
        return prefab;
    }

    [Fact]
    public void ReturnedObjectIsReusedAndItsTimerRestartsOnBorrow() {
        GameSceneLogicController logic = Scene.start();
        GameObject prefab = pooled("Blast");
        prefab.AddComponent<ReturnAfter>().m_aliveTime = 1;
        GameObject first = logic.borrow(prefab, Vector3.zero, Quaternion.identity);
        Scene.frames(55);
        Assert.False(first.activeSelf);
        Assert.Same(first, logic.borrow(prefab, Vector3.zero, Quaternion.identity));
        Scene.frames(45);
        Assert.True(first.activeSelf);
    }

    [Fact]
    public void DieAfterDestroysAndDisableOnStartSwitchesOff() {
        Scene.start();
        GameObject dying = new GameObject("Sound");
        dying.AddComponent<DieAfter>().m_aliveTime = 0.5f;
        dying.AddComponent<DisableOnStart>();
        Scene.frames(1);
        Assert.False(dying.activeSelf);
        dying.SetActive(true);
        Scene.frames(30);
        Assert.DoesNotContain(dying, Engine.objects);
    }

    [Fact]
    public void SpawnerSpawnsOnItsTimerOnlyWhileActiveFreeAndRunning() {
        GameObject spawner = Scene.start().borrow(spawnerPrefab(), Vector3.zero, Quaternion.identity);
        Scene.frames(10);
        spawner.SendMessage("activateAI");
        Scene.frames(55);
        Assert.Equal(2, Scene.active("Enemy"));
        spawner.SendMessage("OnCollisionEnter", new Collision());
        Scene.frames(60);
        spawner.SendMessage("OnCollisionExit", new Collision());
        spawner.SendMessage("OnPauseGame");
        Scene.frames(60);
        Assert.Equal(2, Scene.active("Enemy"));
        spawner.SendMessage("OnResumeGame");
        Scene.frames(1);
        Assert.Equal(3, Scene.active("Enemy"));
    }

    static void killSpawner() {
        Object.FindObjectOfType<AiSpawnScript>()?.GetComponent<Health>().damage(10);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void TreasureCountsOnceAndStartsWavesThatEndAfterTheLastUnlessEndless(bool _endless) {
        GameSceneLogicController logic = Scene.start();
        GameObject listener = Scene.make("SpawnPoint");
        listener.AddComponent<GeneralSpawnPoint>().m_spawnable = pooled("Listener's enemy");
        listener.SetActive(true);
        GameObject system = Scene.make("Waves");
        AbstractWave waves = _endless ? system.AddComponent<WaveSystemEndless>() : system.AddComponent<WaveSystem>();
        waves.m_spawnerPrefab = spawnerPrefab();
        waves.m_spawnPoints = new[] { Scene.make("Point", new Vector3(2, 0, 20)).transform };
        waves.m_listeners = new[] { listener };
        if (waves is WaveSystem finite) finite.m_waveCount = 2;
        system.SetActive(true);
        GameObject treasure = Scene.make("Treasure");
        MissionStartTriggerTreasure pickup = treasure.AddComponent<MissionStartTriggerTreasure>();
        pickup.m_waveSystemGameObject = system;
        pickup.m_shadowBlob = new GameObject("Shadow");
        pickup.m_score = 100;
        pickup.sfxPickUp = Scene.make("Sound");
        treasure.SetActive(true);
        Scene.enter(treasure, logic.m_players[0]);
        Scene.enter(treasure, logic.m_players[1]);
        Assert.Equal(100, logic.m_score);
        Assert.Equal(0, Scene.active("Shadow"));
        Assert.Equal(180, Object.FindObjectOfType<AiSpawnScript>().transform.eulerAngles.y, 3);
        for (int wave = 0; wave < 3; wave++) killSpawner();
        Assert.Equal(_endless ? 1 : 0, Scene.active("Spawner"));
        Assert.Equal(_endless ? 4 : 2, Scene.active("Listener's enemy"));
    }
}
