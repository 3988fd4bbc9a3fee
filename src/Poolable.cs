using UnityEngine;

/// <summary>
/// A pooled object: returnToPool switches it off and makes it ready for the next borrow.
/// </summary>
public class Poolable : MonoBehaviour {
    private PoolTicket m_ticket;

    public void onPoolBorrow(PoolTicket _ticket) {
        m_ticket = _ticket;
    }

    public void returnToPool() {
        gameObject.SetActive(false);
        SendMessage("onPoolReturn");
        m_ticket?.m_pool.Push(gameObject);
    }
}
