/*
 * Holds the scene state other scripts share: players, score, inventory, rotating items, shown
 * notifiers and active AIs, plus one object pool per prefab. Each frame it sets the yaw of every
 * registered rotating item from the clock. borrow pops a pooled copy or instantiates one, places
 * and activates it, then sends onPoolBorrow with a ticket for its pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSceneLogicController : MonoBehaviour {
    public GameObject[] m_players;
    public float m_orientation; // yaw of the camera and its walls, in degrees
    public List<AIController> m_activeAIs = new List<AIController>();
    public int m_score;
    public List<InventoryItemType> m_inventory = new List<InventoryItemType>();
    public List<ItemRotation> m_rotatingItems = new List<ItemRotation>();
    public Dictionary<int, NotifierComponent> m_shownNotifiers = new Dictionary<int, NotifierComponent>();

    private Dictionary<GameObject, Stack<GameObject>> m_pools = new Dictionary<GameObject, Stack<GameObject>>();

    public bool isPlayer(GameObject _object) {
        return System.Array.IndexOf(m_players, _object) >= 0;
    }

    public Vector3 getPlayersMidPoint() {
        Vector3 sum = Vector3.zero;
        foreach (GameObject player in m_players) {
            sum += player.transform.position;
        }
        // Players at (0, 0, 10) and (4, 0, 10) give (2, 0, 10); with no players this divides by
        // zero.
        return sum / m_players.Length;
    }

    void Update() {
        foreach (ItemRotation item in m_rotatingItems) {
            // The yaw comes from the clock instead of accumulating, so at Time.time 2 every item
            // faces 180 degrees.
            item.setRotation(new Vector3(0, Time.time * 90, 0));
        }
    }

    public void loadLevel(Level _level) {
        Application.LoadLevel((int)_level);
    }

    public void addScore(int _score) {
        m_score += _score;
    }

    /// <summary>
    /// Start does not run again on a reused copy, so every script on it gets onPoolBorrow.
    /// </summary>
    public GameObject borrow(GameObject _prefab, Vector3 _position, Quaternion _rotation) {
        if (!m_pools.ContainsKey(_prefab)) {
            m_pools[_prefab] = new Stack<GameObject>();
        }
        Stack<GameObject> pool = m_pools[_prefab];
        GameObject borrowed = pool.Count > 0 ? pool.Pop() : Instantiate(_prefab, _position, _rotation);
        // A copy popped from the pool still holds its last place, so position and rotation are set
        // again.
        borrowed.transform.position = _position;
        borrowed.transform.rotation = _rotation;
        borrowed.SetActive(true);
        borrowed.SendMessage("onPoolBorrow", new PoolTicket(pool));
        return borrowed;
    }
}
