namespace Tests;

using System.Linq;
using UnityEngine;

/// <summary>
/// Builds scenes as the example does: an object is off while its fields are set.
/// </summary>
static class Scene {
    public static GameObject make(string _name, Vector3 _position = default) {
        GameObject gameObject = new GameObject(_name);
        gameObject.SetActive(false);
        gameObject.transform.position = _position;
        return gameObject;
    }

    public static GameSceneLogicController start() {
        Engine.Clear();
        GameObject logicObject = make("Logic");
        GameSceneLogicController logic = logicObject.AddComponent<GameSceneLogicController>();
        logicObject.AddComponent<Main>();
        logic.m_players = new[] { new Vector3(0, 0, 10), new Vector3(4, 0, 10) }.Select(p => {
            GameObject player = make("Player", p);
            player.AddComponent<Collider>();
            player.AddComponent<Health>().m_maxHealth = 100;
            player.SetActive(true);
            return player;
        }).ToArray();
        logicObject.SetActive(true);
        return logic;
    }

    public static GameObject mummy(Vector3 _position) {
        GameObject mummy = make("Mummy", _position);
        AIController ai = mummy.AddComponent<AIController>();
        ai.m_movingSpeed = 5;
        ai.m_rotatingSpeed = 720;
        ai.m_attackRange = 1.5f;
        ai.m_attackCooldown = 1;
        mummy.AddComponent<Seeker>();
        mummy.AddComponent<CharacterController>();
        mummy.AddComponent<VisibleIndicator>();
        mummy.AddComponent<Poolable>();
        mummy.AddComponent<MeleeAttack>();
        mummy.AddComponent<Health>().m_maxHealth = 30;
        return mummy;
    }

    public static void frames(int _count) {
        for (int i = 0; i < _count; i++) Engine.Frame();
    }

    public static void enter(GameObject _trigger, GameObject _visitor) {
        _trigger.SendMessage("OnTriggerEnter", _visitor.GetComponent<Collider>());
    }

    public static int active(string _name) {
        return Engine.objects.Count(o => o.name == _name && o.activeSelf);
    }
}
