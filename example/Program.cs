// Plays the host's part: builds a scene (Scene.cs), runs frames through the engine stand-in's loop,
// walks the players apart as input would and prints what happens.
using System.Linq;
using UnityEngine;

GameSceneLogicController logic = Scene.start();
CameraMovement camera = Scene.camera(logic);
// The first player picks up a treasure that starts a wave: a spawner of melee mummies.
Scene.enter(Scene.treasure<WaveSystem>(Scene.mummy(Vector3.zero)), logic.m_players[0]);
for (int frame = 1; frame <= 250; frame++) {
    logic.m_players[0].transform.position += new Vector3(-0.05f, 0, -0.02f);
    logic.m_players[1].transform.position += new Vector3(0.05f, 0, -0.02f);
    Engine.Frame();
    if (frame % 50 == 0) {
        Debug.Log($"t={Time.time:F0}s: mummies at " + string.Join(" ", Engine.objects.Where(o => o.activeSelf && o.name == "Mummy").Select(o => o.transform.position))
            + "; health " + string.Join(", ", logic.m_players.Select(Scene.health)) + $"; camera at {camera.transform.position}");
    }
}
