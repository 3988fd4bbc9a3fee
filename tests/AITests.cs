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
        Assert.Equal(-10, mummy.transform.position.z);
        mummy.GetComponent<AIController>().trigger();
        Scene.frames(50);
        mummy.SendMessage("OnPauseGame");
        Vector3 pausedAt = mummy.transform.position;
        Scene.frames(50);
        Assert.Equal(pausedAt, mummy.transform.position);
        Assert.True(pausedAt.z > -7);
        mummy.SendMessage("OnResumeGame");
        Scene.frames(200);
        Assert.True(Vector3.Distance(mummy.transform.position, logic.m_players[0].transform.position) < 1.5f);
    }

    [Fact]
    public void StopChargingRestoresSpeedAndCooldownAndMultipliersApplyToTheBase() {
        Scene.start();
        GameObject mummy = Scene.mummy(Vector3.zero);
        mummy.SetActive(true);
        AIController ai = mummy.GetComponent<AIController>();
        ai.charge(Vector3.forward);
        Assert.Equal(10, ai.m_movingSpeed);
        Assert.Equal(0.5f, ai.m_attackCooldown);
        ai.stopCharging();
        ai.stopCharging();
        Assert.Equal(5, ai.m_movingSpeed);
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
        Assert.False(mummy.activeSelf);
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
        AIController ai = mummy.GetComponent<AIController>();
        Scene.enter(trigger, logic.m_players[0]);
        Assert.Contains(ai, logic.m_activeAIs);
        ai.deactivateAI();
        ai.triggerAIActivationTrigger();
        Assert.Contains(ai, logic.m_activeAIs);
        mummy.SendMessage("OnBecameVisible");
        Assert.True(ai.m_isVisible);
    }
}
