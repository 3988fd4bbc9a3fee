namespace Tests;

using UnityEngine;
using Xunit;

public class AttackTests {
    static float health(GameSceneLogicController _logic, int _player) {
        return _logic.m_players[_player].GetComponent<Health>().m_health;
    }

    static AIController shooter(Vector3 _position, out GameObject _mummy) {
        _mummy = Scene.mummy(_position);
        _mummy.AddComponent<ShootAttack>();
        AIController ai = _mummy.GetComponent<AIController>();
        ai.m_attackMode = AIAttackMode.Shoot;
        return ai;
    }

    [Fact]
    public void MeleeHitsOncePerCooldownWithScaledBaseDamageAndKamikazeDies() {
        GameSceneLogicController logic = Scene.start();
        GameObject mummy = Scene.mummy(new Vector3(0, 0, 9));
        MeleeAttack melee = mummy.GetComponent<MeleeAttack>();
        melee.m_attackDamage = 10;
        melee.m_attackCooldown = 1;
        mummy.SetActive(true);
        mummy.GetComponent<AIController>().activateAI();
        Scene.frames(46);
        Assert.Equal(90, health(logic, 0));
        melee.setDamageMultiplier(2);
        melee.setDamageMultiplier(2);
        melee.m_kamikaze = true;
        Scene.frames(10);
        Assert.Equal(70, health(logic, 0));
        Assert.False(mummy.activeSelf);
    }

    [Theory, InlineData(5, 20), InlineData(10, 10), InlineData(15, 0)]
    public void ShotSlowsItsShooterAndItsDamageFallsOffBetweenTwoDistances(float _distance, float _damage) {
        GameSceneLogicController logic = Scene.start();
        AIController ai = shooter(Vector3.zero, out GameObject mummy);
        ai.m_burningEmitter = mummy.AddComponent<ParticleEmitter>();
        mummy.AddComponent<AudioSource>();
        MummyShooting shooting = mummy.AddComponent<MummyShooting>();
        shooting.projectile = Scene.make("Fireball");
        shooting.projectile.AddComponent<Poolable>();
        shooting.projectile.AddComponent<Projectile>();
        shooting.projectileDamage = 20;
        shooting.projectileCooldown = 5;
        shooting.m_shootSounds = new[] { new AudioClip() };
        shooting.m_whileShootingMoveMultiplier = 0.5f;
        shooting.m_damageFalloffStart = 5;
        shooting.m_damageFalloffEnd = 15;
        mummy.SetActive(true);
        ai.startAttacking(logic.m_players[0]);
        Assert.Equal(2.5f, ai.m_movingSpeed);
        Scene.frames(1);
        ai.stopAttacking();
        Assert.Equal(5, ai.m_movingSpeed);
        GameObject shot = Object.FindObjectOfType<Projectile>().gameObject;
        shot.transform.position = new Vector3(0, 0, _distance);
        Scene.enter(shot, logic.m_players[0]);
        Assert.Equal(100 - _damage, health(logic, 0));
        Assert.False(shot.activeSelf);
    }

    [Fact]
    public void BlastAndExplosionHurtAndPushWhatIsInReach() {
        GameSceneLogicController logic = Scene.start();
        AIController blaster = shooter(new Vector3(0, 0, 8), out GameObject mummy);
        MummyAOEAttack blast = mummy.AddComponent<MummyAOEAttack>();
        blast.m_aoeRadius = 3;
        blast.m_aoeDamage = 15;
        blast.m_aoeImpactForce = 20;
        blast.m_AOEBlastEffect = Scene.make("Blast");
        blast.m_AOEExplosionSoundPrefabs = new[] { Scene.make("Boom") };
        mummy.SetActive(true);
        GameObject bystander = Scene.mummy(new Vector3(0, 0, 6));
        bystander.GetComponent<AIController>().m_takePhysicalImpactOnHit = true;
        bystander.SetActive(true);
        GameObject bomb = Scene.mummy(new Vector3(4, 0, 9));
        ExplosiveMummy explosive = bomb.AddComponent<ExplosiveMummy>();
        explosive.m_aoeRadius = 2;
        explosive.m_aoeDamage = 25;
        explosive.m_AOEBlastEffect = blast.m_AOEBlastEffect;
        explosive.m_AOEExplosionSoundPrefabs = blast.m_AOEExplosionSoundPrefabs;
        bomb.SetActive(true);
        blaster.startAttacking(logic.m_players[0]);
        Scene.frames(1);
        Assert.Equal(85, health(logic, 0));
        Assert.Equal(100, health(logic, 1));
        Assert.True(bystander.transform.position.z < 6);
        bomb.GetComponent<Health>().damage(30);
        Assert.Equal(75, health(logic, 1));
        Assert.Equal(85, health(logic, 0));
    }
}
