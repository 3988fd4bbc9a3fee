namespace Tests;

using UnityEngine;
using Xunit;

public class AITests {
    [Fact]
    public void MummyChasesTheNearestPlayerThroughMainsFramesOnlyWhileActiveAndRunning() {
        GameSceneLogicController logic = Scene.start();
        GameObject mummy = Scene.mummy(new Vector3(0, 0, -10));
        mummy.SetActive(true);
        Scene.frames(50);
        mummy.GetComponent<AIController>().trigger();
        mummy.SendMessage("OnPauseGame");
        Scene.frames(50);
        Assert.Equal(-10, mummy.transform.position.z);
        mummy.SendMessage("OnResumeGame");
        Scene.frames(250);
        Assert.True(Vector3.Distance(mummy.transform.position, logic.m_players[0].transform.position) < 1.5f);
    }

    [Fact]
    public void StopChargingRestoresSpeedAndCooldownAndMultipliersApplyToTheBase() {
        Scene.start();
        AIController ai = Scene.mummy(Vector3.zero).GetComponent<AIController>();
        ai.m_chargingSpeedMultiplier = 2;
        ai.gameObject.SetActive(true);
        ai.charge(Vector3.forward);
        Assert.Equal(0.5f, ai.m_attackCooldown);
        ai.stopCharging();
        ai.stopCharging();
        Assert.Equal(1, ai.m_attackCooldown);
        ai.setSpeedMultiplier(0.5f);
        ai.setSpeedMultiplier(0.5f);
        Assert.Equal(2.5f, ai.m_movingSpeed);
    }

    [Fact]
    public void DeathReturnsTheMummyAndABorrowBringsItBackWhole() {
        GameSceneLogicController logic = Scene.start();
        GameObject prefab = Scene.mummy(Vector3.zero);
        GameObject mummy = logic.borrow(prefab, Vector3.zero, Quaternion.identity);
        AIController ai = mummy.GetComponent<AIController>();
        ai.activateAI();
        ai.setAttackCooldownMultiplier(3);
        mummy.GetComponent<Health>().damage(30);
        Assert.Empty(logic.m_activeAIs);
        Assert.Same(mummy, logic.borrow(prefab, Vector3.zero, Quaternion.identity));
        Assert.Equal(30, mummy.GetComponent<Health>().m_health);
        Assert.Equal(1, ai.m_attackCooldown);
        Assert.False(ai.m_isDying);
    }

    [Fact]
    public void PlayerInItsTriggerWakesTheMummyAndVisibilityIsForwarded() {
        GameSceneLogicController logic = Scene.start();
        GameObject mummy = Scene.mummy(Vector3.zero);
        GameObject trigger = Scene.make("Trigger");
        trigger.AddComponent<AIActivationTrigger>().m_targets = new[] { mummy };
        trigger.SetActive(true);
        mummy.SetActive(true);
        Scene.enter(trigger, logic.m_players[0]);
        AIController ai = mummy.GetComponent<AIController>();
        ai.deactivateAI();
        ai.triggerAIActivationTrigger();
        Assert.Contains(ai, logic.m_activeAIs);
        mummy.SendMessage("OnBecameVisible");
        Assert.True(ai.m_isVisible);
    }
}
