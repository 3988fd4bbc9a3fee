/*
 * Hit points start at m_maxHealth on Awake and on each pool borrow. The hit that takes them to
 * zero or below sends death and reports this object's hash to every active
 * CameraPaddingAreaCounter; within lists active Healths at most a radius away.
 */
using UnityEngine;
using System.Linq;

public class Health : MonoBehaviour {
    public float m_maxHealth;
    public float m_health;

    void Awake() {
        m_health = m_maxHealth;
    }

    public void damage(float _damage) {
        // Dead objects ignore further damage, so death is sent only once.
        if (m_health <= 0) return;
        m_health -= _damage;
        if (m_health <= 0) {
            SendMessage("death");
            foreach (CameraPaddingAreaCounter counter in FindObjectsOfType<CameraPaddingAreaCounter>()) {
                counter.playerDied(gameObject.GetHashCode());
            }
        }
    }

    public static Health[] within(Vector3 _center, float _radius) {
        return FindObjectsOfType<Health>().Where(h => Vector3.Distance(h.transform.position, _center) <= _radius).ToArray();
    }

    public void onPoolBorrow(PoolTicket _ticket) {
        m_health = m_maxHealth;
    }
}
