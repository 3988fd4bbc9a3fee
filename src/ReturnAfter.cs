/*
 * Returns its pooled object m_aliveTime seconds after Start and again after each borrow from the
 * pool.
 */
using UnityEngine;

public class ReturnAfter : MonoBehaviour {
    public float m_aliveTime;
    private float m_dieTime;
    
    private Poolable m_poolable;

    void Awake() {
        m_poolable = GetComponent<Poolable>();
    }

    void Start () {
        m_dieTime = Time.time + m_aliveTime;
    }
    
    void Update () {
        if (Time.time >= m_dieTime) {
            m_poolable.returnToPool();
        }
    }

    public void onPoolBorrow(PoolTicket _ticket) {
        // Start runs only once per component, so each reuse restarts the timer here.
        m_dieTime = Time.time + m_aliveTime;
    }
}
