/*
 * Holds the stack a borrowed object is pushed back onto.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolTicket {
    public Stack<GameObject> m_pool;

    public PoolTicket(Stack<GameObject> _pool) {
        m_pool = _pool;
    }
}
