/*
 * Keeps borrow's ticket; returning disables the object, sends onPoolReturn, then pushes it back,
 * unless never borrowed.
 */
using UnityEngine;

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
