namespace Tests;

using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests {
    [Fact]
    public void DoorAndExitAnswerOnlyPlayers() {
        GameSceneLogicController logic = Scene.start();
        GameObject mummy = Scene.mummy(Vector3.zero);
        mummy.SetActive(true);
        GameObject door = Scene.make("Door");
        door.AddComponent<Door>().m_logic = logic;
        door.GetComponent<Door>().m_triggerTargets = new[] { mummy };
        door.SetActive(true);
        GameObject exit = Scene.make("Exit");
        exit.AddComponent<ExitScript>().m_exitToLevel = (Level)3;
        exit.SetActive(true);
        Scene.enter(door, mummy);
        Scene.enter(exit, mummy);
        Assert.Empty(logic.m_activeAIs);
        Assert.NotEqual(3, Application.loadedLevel);
        Scene.enter(door, logic.m_players[0]);
        Scene.enter(exit, logic.m_players[0]);
        Assert.Single(logic.m_activeAIs);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void ItemCountsOnceAndTurnsOnlyWhileVisibleAndItsCubeIsDrawn() {
        GameSceneLogicController logic = Scene.start();
        GameObject item = Scene.make("Item");
        item.AddComponent<InventoryItem>().sfxPickUp = Scene.make("Sound");
        item.AddComponent<ItemRotation>();
        item.AddComponent<GizmoCube>();
        item.SetActive(true);
        item.SendMessage("OnBecameVisible");
        Scene.frames(10);
        item.SendMessage("OnBecameInvisible");
        float angle = item.transform.eulerAngles.y;
        Scene.frames(10);
        Assert.Equal(angle, item.transform.eulerAngles.y);
        Assert.True(angle > 0);
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        item.SendMessage("OnDrawGizmosSelected");
        Assert.Contains("wire cube at (0.0, 0.0, 0.0), size (1.0, 1.0, 1.0)", output.ToString());
        Scene.enter(item, logic.m_players[0]);
        Scene.enter(item, logic.m_players[0]);
        Assert.Single(logic.m_inventory);
    }

    [Fact]
    public void NotifierShowsWhileItsTargetIsOffScreenUnlessAlwaysShown() {
        GameSceneLogicController logic = Scene.start();
        GameObject target = new GameObject("Target");
        target.AddComponent<Renderer>();
        GameObject notifierObject = Scene.make("Notifier");
        NotifierComponent notifier = notifierObject.AddComponent<NotifierComponent>();
        notifier.m_notifierTarget = target;
        notifier.m_automaticActivation = true;
        notifierObject.SetActive(true);
        Scene.frames(1);
        Assert.Same(notifier, Assert.Single(logic.m_shownNotifiers).Value);
        target.SendMessage("OnBecameVisible");
        Scene.frames(1);
        Assert.Empty(logic.m_shownNotifiers);
        notifier.m_alwaysShow = true;
        Scene.frames(1);
        Assert.Single(logic.m_shownNotifiers);
        notifier.DeactivateNotifier();
        Scene.frames(1);
        Assert.Empty(logic.m_shownNotifiers);
    }
}
