// Plays the host's part: builds a small scene in code, as a Unity scene would hold it, runs frames
// through the engine stand-in's loop and prints what happens.
using UnityEngine;

// An object is built switched off, so its inspector fields are set before its Awake.
GameObject Make(string _name, Vector3 _position) {
    GameObject gameObject = new GameObject(_name);
    gameObject.SetActive(false);
    gameObject.transform.position = _position;
    return gameObject;
}

GameObject logicObject = Make("Logic", Vector3.zero);
GameSceneLogicController logic = logicObject.AddComponent<GameSceneLogicController>();
logicObject.AddComponent<Main>();
GameObject[] players = { Make("Player 1", new Vector3(0, 0, 10)), Make("Player 2", new Vector3(4, 0, 10)) };
foreach (GameObject player in players) {
    player.AddComponent<Collider>();
    player.AddComponent<Health>();
    player.SetActive(true);
}
logic.m_players = players;
logicObject.SetActive(true);

GameObject enemy = Make("Mummy", new Vector3(0, 0, -10));
AIController ai = enemy.AddComponent<AIController>();
enemy.AddComponent<Seeker>();
enemy.AddComponent<CharacterController>();
enemy.AddComponent<Health>();
enemy.SetActive(true);
ai.activateAI();
Debug.Log("Active AIs: " + logic.m_activeAIs.Count);

for (int frame = 1; frame <= 100; frame++) {
    Engine.Frame();
    if (frame % 25 == 0) {
        Debug.Log($"t={Time.time:F1}s {enemy.name} at {enemy.transform.position}");
    }
}
