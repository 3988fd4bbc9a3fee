/*
 * Tests gameplay scripts on the stub engine: failed assertions, pickups and exits, notifiers,
 * pooling timers, waves started by a treasure, mummy chasing and attacks, shots and blasts.
 * Parallel runs are off for the assembly because the engine keeps objects, clock and pause flag in
 * static fields and tests redirect Console output. Each test starts from Engine.Clear, directly or
 * through Scene.start. Visibility changes, contacts, pause and trigger entries are sent by hand
 * with SendMessage, since the engine detects none of them.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {
    [Fact]
    public void FailedAssertionLogsAndPausesTheEditor() {
        // Clear also lifts any pause, so a pause left by another test cannot freeze this one.
        Engine.Clear();
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        // global:: selects the game's Assert, since Xunit's Assert is imported inside the
        // namespace and would be found first.
        global::Assert.Test(true, "holds");
        Assert.Equal("", output.ToString());
        global::Assert.Test(false, "no target");
        Assert.Contains("Assertion failed: no target", output.ToString());
        Engine.Frame();
        // Time stays 0 only if the failed assertion paused the engine, because Frame returns
        // before advancing the clock while paused.
        Assert.Equal(0, Time.time);
    }

    [Fact]
    public void OnlyPlayersTakeTheItemAndTheExitAndTheItemTurnsWhileVisibleAndDrawsItsCube() {
        GameSceneLogicController logic = Scene.start();
        GameObject item = Scene.make("Item");
        item.AddComponent<InventoryItem>().sfxPickUp = Scene.make("Sound");
        item.AddComponent<ItemRotation>();
        item.AddComponent<GizmoCube>();
        // Activated after sfxPickUp is set, so the components wake with it in place.
        item.SetActive(true);
        GameObject exit = new GameObject();
        exit.AddComponent<ExitScript>().m_exitToLevel = (Level)3;
        item.SendMessage("OnBecameVisible");
        Scene.frames(10);
        item.SendMessage("OnBecameInvisible");
        float angle = item.transform.eulerAngles.y;
        Scene.frames(10);
        // With the item off screen for ten frames, its yaw must not change.
        Assert.Equal(angle, item.transform.eulerAngles.y);
        Assert.True(angle > 0);
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        item.SendMessage("OnDrawGizmosSelected");
        // The cube is drawn at the item's position, with a unit size.
        Assert.Contains("wire cube at (0.0, 0.0, 0.0), size (1.0, 1.0, 1.0)", output.ToString());
        // The mummy goes first, and the checks at the top of each pass prove it took neither the
        // item nor the exit.
        foreach (GameObject visitor in new[] { Scene.mummy(Vector3.zero), logic.m_players[0] }) {
            Assert.Empty(logic.m_inventory);
            Assert.NotEqual(3, Application.loadedLevel);
            Scene.enter(item, visitor);
            Scene.enter(exit, visitor);
        }
        Assert.Single(logic.m_inventory);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void NotifierShowsWhileItsTargetIsOffScreenUnlessAlwaysShown() {
        GameSceneLogicController logic = Scene.start();
        GameObject target = new GameObject();
        target.AddComponent<Renderer>();
        GameObject notifierObject = Scene.make("Notifier");
        NotifierComponent notifier = notifierObject.AddComponent<NotifierComponent>();
        (notifier.m_notifierTarget, notifier.m_automaticActivation) = (target, true);
        notifierObject.SetActive(true);
        // The target has not been reported visible, so after one frame the notifier counts as
        // shown.
        Scene.frames(1);
        Assert.Single(logic.m_shownNotifiers);
        target.SendMessage("OnBecameVisible");
        Scene.frames(1);
        Assert.Empty(logic.m_shownNotifiers);
        notifier.m_alwaysShow = true;
        Scene.frames(1);
        // Always-show keeps it registered even while the target is visible.
        Assert.Single(logic.m_shownNotifiers);
        notifier.DeactivateNotifier();
        Scene.frames(1);
        // Deactivating removes it despite m_alwaysShow.
        Assert.Empty(logic.m_shownNotifiers);
    }

    static GameObject pooled(string _name) {
        GameObject prefab = Scene.make(_name);
        prefab.AddComponent<Poolable>();
        return prefab;
    }

    [Fact]
    public void TimersReturnReuseDestroyAndSwitchOff() {
        GameSceneLogicController logic = Scene.start();
        GameObject prefab = pooled("Blast");
        prefab.AddComponent<ReturnAfter>().m_aliveTime = 1;
        GameObject first = logic.borrow(prefab, Vector3.zero, Quaternion.identity);
        GameObject dying = new GameObject();
        dying.AddComponent<DieAfter>().m_aliveTime = 0.5f;
        dying.AddComponent<DisableOnStart>();
        Scene.frames(1);
        // DisableOnStart switched the object off in its first Start.
        Assert.False(dying.activeSelf);
        // Start runs once per component, so re-activating does not switch it off again.
        dying.SetActive(true);
        // 55 frames in all make 1.1 s: past the 1 s of ReturnAfter and the 0.5 s of DieAfter.
        Scene.frames(54);
        Assert.False(first.activeSelf);
        Assert.DoesNotContain(dying, Engine.objects);
        // The returned copy is reused instead of a new clone being made.
        Assert.Same(first, logic.borrow(prefab, Vector3.zero, Quaternion.identity));
        Scene.frames(45);
        // 45 frames are 0.9 s, under the 1 s alive time, so the timer restarted at this borrow.
        Assert.True(first.activeSelf);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void TreasureCountsOnceAndStartsWavesOfSpawnersThatSpawnWhileFreeAndRunningAndEndsUnlessEndless(bool _endless) {
        GameSceneLogicController logic = Scene.start();
        GameObject listener = Scene.make("SpawnPoint");
        listener.AddComponent<GeneralSpawnPoint>().m_spawnable = pooled("Listener's enemy");
        listener.SetActive(true);
        // m_waveCount is left 0, so WaveSystem's isLastWave (index + 1 ≥ 0) holds at wave 0 and
        // only one wave runs.
        GameObject treasure = _endless ? Scene.treasure<WaveSystemEndless>(pooled("Enemy"), listener) : Scene.treasure<WaveSystem>(pooled("Enemy"), listener);
        Scene.enter(treasure, logic.m_players[0]);
        Scene.enter(treasure, logic.m_players[1]);
        // The second entry adds nothing, so the score of 100 is counted once.
        Assert.Equal(100, logic.m_score);
        Assert.Equal(0, Scene.active("Shadow"));
        // FindObjectOfType skips inactive objects, so this finds the borrowed spawner, not its
        // prefab.
        GameObject spawner = Object.FindObjectOfType<AiSpawnScript>().gameObject;
        // Spawning at (2, 0, 20), the spawner is expected to face yaw 180.
        Assert.Equal(180, spawner.transform.eulerAngles.y, 3);
        Scene.frames(55);
        Assert.Equal(2, Scene.active("Enemy"));
        spawner.SendMessage("OnCollisionEnter", new Collision());
        Scene.frames(60);
        spawner.SendMessage("OnCollisionExit", new Collision());
        spawner.SendMessage("OnPauseGame");
        Scene.frames(60);
        // Nothing spawns while something touches the spawner or while the game is paused.
        Assert.Equal(2, Scene.active("Enemy"));
        spawner.SendMessage("OnResumeGame");
        Scene.frames(1);
        // A third enemy appears on the first frame after resuming.
        Assert.Equal(3, Scene.active("Enemy"));
        for (int wave = 0; wave < 3; wave++) {
            // Each pass kills whichever spawner is active, and ?. skips a pass when none is.
            Object.FindObjectOfType<AiSpawnScript>()?.GetComponent<Health>().damage(10);
        }
        Assert.Equal(_endless ? 1 : 0, Scene.active("Spawner"));
        // Endless: wave 0 plus three waves started by three deaths make four listener events, with
        // the last spawner still alive; otherwise the first death ends everything after one event.
        Assert.Equal(_endless ? 4 : 1, Scene.active("Listener's enemy"));
    }

    static AIController shooter(Vector3 _position) {
        AIController ai = Scene.mummy(_position).GetComponent<AIController>();
        ai.m_attackMode = AIAttackMode.Shoot;
        ai.gameObject.AddComponent<ShootAttack>();
        return ai;
    }

    [Fact]
    public void MummyWokenByItsTriggerChasesAndHitsOncePerCooldownWhileRunningAndKamikazeDiesBackToThePool() {
        GameSceneLogicController logic = Scene.start();
        GameObject prefab = Scene.mummy(Vector3.zero);
        AIController ai = logic.borrow(prefab, new Vector3(0, 0, -10), Quaternion.identity).GetComponent<AIController>();
        GameObject trigger = new GameObject(), player = logic.m_players[0];
        trigger.AddComponent<AIActivationTrigger>().m_targets = new[] { ai.gameObject };
        // Health falls from 30 to 20 before the mummy is ever woken.
        ai.GetComponent<Health>().damage(10);
        Scene.frames(50);
        Scene.enter(trigger, player);
        ai.SendMessage("OnPauseGame");
        Scene.frames(50);
        // While paused the mummy has not moved from its start.
        Assert.Equal(-10, ai.transform.position.z);
        ai.SendMessage("OnResumeGame");
        Scene.frames(250);
        Assert.True(Vector3.Distance(ai.transform.position, player.transform.position) < 1.5f);
        // 80 is two hits of 10 after the mummy covers the 20 units to the player.
        Assert.Equal(80, Scene.health(player));
        ai.SendMessage("OnBecameVisible");
        Assert.True(ai.m_isVisible);
        MeleeAttack melee = ai.GetComponent<MeleeAttack>();
        melee.setDamageMultiplier(2);
        // Set twice, the multiplier is still 2, not 4: one kamikaze hit takes 20, from 80 to 60.
        melee.setDamageMultiplier(2);
        melee.m_kamikaze = true;
        Scene.frames(50);
        Assert.Equal(60, Scene.health(player));
        Assert.Empty(logic.m_activeAIs);
        logic.borrow(prefab, Vector3.zero, Quaternion.identity);
        // The reused copy is ai's own object, and onPoolBorrow raised its health from 20 back to
        // 30.
        Assert.Equal(30, Scene.health(ai.gameObject));
        Assert.False(ai.m_isDying);
    }

    [Fact]
    public void ShotSlowsItsShooterAndItsDamageFallsOffWithDistance() {
        GameSceneLogicController logic = Scene.start();
        AIController ai = shooter(Vector3.zero);
        ai.m_burningEmitter = ai.gameObject.AddComponent<ParticleEmitter>();
        ai.gameObject.AddComponent<AudioSource>();
        MummyShooting shooting = ai.gameObject.AddComponent<MummyShooting>();
        shooting.projectile = Scene.make("Fireball");
        shooting.projectile.AddComponent<Poolable>();
        shooting.projectile.AddComponent<Projectile>();
        (shooting.projectileDamage, shooting.projectileCooldown, shooting.m_shootSounds) = (20, 5, new[] { new AudioClip() });
        (shooting.m_whileShootingMoveMultiplier, shooting.m_damageFalloffStart, shooting.m_damageFalloffEnd) = (0.5f, 5, 15);
        // Switched on only after every field is set, so each component wakes with its values.
        ai.gameObject.SetActive(true);
        ai.startAttacking(logic.m_players[0]);
        // Attacking halves the speed: 5 × 0.5 = 2.5.
        Assert.Equal(2.5f, ai.m_movingSpeed);
        Scene.frames(1);
        ai.stopAttacking();
        Assert.Equal(5, ai.m_movingSpeed);
        // The prefab is off, so this finds the borrowed, fired copy.
        GameObject shot = Object.FindObjectOfType<Projectile>().gameObject;
        shot.transform.position = new Vector3(0, 0, 10);
        Scene.enter(shot, logic.m_players[0]);
        // Ten along from the shooter lies halfway through the 5 to 15 falloff, so the expected
        // damage is half of 20, leaving 90.
        Assert.Equal(90, Scene.health(logic.m_players[0]));
    }

    [Fact]
    public void BlastAndExplosionHurtAndPushWhatIsInReach() {
        GameSceneLogicController logic = Scene.start();
        AIController blaster = shooter(new Vector3(0, 0, 8));
        MummyAOEAttack blast = blaster.gameObject.AddComponent<MummyAOEAttack>();
        (blast.m_aoeRadius, blast.m_aoeDamage, blast.m_aoeImpactForce) = (3, 15, 20);
        (blast.m_AOEBlastEffect, blast.m_AOEExplosionSoundPrefabs) = (Scene.make("Blast"), new[] { Scene.make("Boom") });
        blaster.gameObject.SetActive(true);
        GameObject bystander = Scene.mummy(new Vector3(0, 0, 6));
        bystander.GetComponent<AIController>().m_takePhysicalImpactOnHit = true;
        bystander.SetActive(true);
        ExplosiveMummy bomb = Scene.mummy(new Vector3(4, 0, 9)).AddComponent<ExplosiveMummy>();
        (bomb.m_aoeRadius, bomb.m_aoeDamage) = (2, 25);
        (bomb.m_AOEBlastEffect, bomb.m_AOEExplosionSoundPrefabs) = (blast.m_AOEBlastEffect, blast.m_AOEExplosionSoundPrefabs);
        bomb.gameObject.SetActive(true);
        blaster.startAttacking(logic.m_players[0]);
        Scene.frames(1);
        // Player 1 is 2 from the blaster, inside radius 3, so it loses 15.
        Assert.Equal(85, Scene.health(logic.m_players[0]));
        // Player 2 is √20 ≈ 4.47 away, out of reach.
        Assert.Equal(100, Scene.health(logic.m_players[1]));
        // The bystander, 2 away on the far side, is pushed toward lower z.
        Assert.True(bystander.transform.position.z < 6);
        bomb.GetComponent<Health>().damage(30);
        // The bomb's 30 damage kills it; player 2 is 1 away, inside radius 2, and loses 25; player
        // 1, √17 ≈ 4.12 away, is untouched.
        Assert.Equal(75, Scene.health(logic.m_players[1]));
    }
}
