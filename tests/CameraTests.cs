/*
 * Checks camera following, zoom and wall placement, then a door that locks the view, with both
 * players moved by hand. place sets the players on z = 10 at the given x and runs frames; the
 * asserted numbers come from the camera's 60 degree field of view and 16/9 aspect.
 */
namespace Tests;

using UnityEngine;
using Xunit;

public class CameraTests {
    // From 10 up, a 60 degree field of view sees 11.55 deep and 20.53 wide on the ground.
    static void place(GameSceneLogicController _logic, float _x0, float _x1, int _frames) {
        _logic.m_players[0].transform.position = new Vector3(_x0, 0, 10);
        _logic.m_players[1].transform.position = new Vector3(_x1, 0, 10);
        Scene.frames(_frames);
    }

    [Fact]
    public void FollowSnapsEasesAndLeadsPastTheThresholdAndZoomMovesTheWalls() {
        GameSceneLogicController logic = Scene.start();
        CameraMovement camera = Scene.camera(logic);
        Transform view = camera.transform;
        place(logic, 0, 4, 1);
        // The first frame snaps onto the midpoint (2, 0, 10) at the starting height of 10.
        Assert.Equal("(2.0, 10.0, 10.0)", view.position.ToString());
        place(logic, 0.8f, 4.8f, 1);
        // After one frame the camera covers a tenth of the 0.8 gap: 2 + 0.08 = 2.08.
        Assert.Equal(2.08f, view.position.x, 3);
        place(logic, 0.8f, 4.8f, 50);
        Assert.Equal(2.8f, view.position.x, 2);
        for (int i = 1; i <= 50; i++) place(logic, 0.8f + i * 0.1f, 4.8f + i * 0.1f, 1);
        // The midpoint ends at 2.8 + 50 × 0.1 = 7.8, so x above 8 means the camera leads a moving
        // pair.
        Assert.True(view.position.x > 8);
        place(logic, -40, 44, 300);
        // Players 84 apart still leave the camera at height 20.
        Assert.Equal(20, view.position.y, 2);
        Assert.Equal(11.55f, camera.m_upperWallTransform.position.z - 10, 2);
        // At height 20 the upper wall sits 20 × tan 30° = 11.55 past z 10, and the right wall
        // 11.55 × 16/9 = 20.53 past x 2.
        Assert.Equal(20.53f, camera.m_rightWallTransform.position.x - 2, 2);
        place(logic, -12, 16, 100);
        Assert.Equal(20, view.position.y, 2);
        place(logic, 0, 4, 300);
        // Back together, the wall offset of 5.77 = 10 × tan 30° means the height returned to 10.
        Assert.Equal(5.77f, camera.m_upperWallTransform.position.z - 10, 2);
        camera.disableWalls();
        Assert.False(camera.m_upperWallTransform.gameObject.activeSelf);
        camera.enableWalls();
        Assert.True(camera.m_rightWallTransform.gameObject.activeSelf);
    }

    [Fact]
    public void DoorLocksTheCameraUntilTheLastLivingPlayerLeavesThePaddingArea() {
        GameSceneLogicController logic = Scene.start();
        CameraMovement camera = Scene.camera(logic);
        GameObject padding = camera.m_paddingAreaTransform.gameObject;
        GameObject target = new GameObject();
        target.transform.position = new Vector3(30, 0, 30);
        target.AddComponent<CameraLockPositionTarget>();
        Door door = new GameObject().AddComponent<Door>();
        (door.m_logic, door.m_triggerTargets) = (logic, new[] { target });
        // A mummy entering the door must not lock the camera, so the next frame still follows the
        // midpoint x of 2.
        Scene.enter(door.gameObject, Scene.mummy(Vector3.zero));
        place(logic, 0, 4, 1);
        Assert.Equal(2, camera.transform.position.x);
        Scene.enter(door.gameObject, logic.m_players[0]);
        Scene.enter(padding, logic.m_players[0]);
        Scene.enter(padding, logic.m_players[1]);
        place(logic, -40, 44, 300);
        Assert.Equal("(30.0, 20.0, 30.0)", camera.transform.position.ToString());
        // Killing player 2 reports it to the padding counter, so only player 1's exit is left to
        // release the lock.
        logic.m_players[1].GetComponent<Health>().damage(100);
        padding.SendMessage("OnTriggerExit", logic.m_players[0].GetComponent<Collider>());
        Scene.frames(1);
        // One frame after release the height has begun falling from 20 toward the players.
        Assert.Equal(19, camera.transform.position.y, 0);
    }
}
