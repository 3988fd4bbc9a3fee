using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What a pooled object gets with onPoolBorrow: the pool it goes back to.
/// </summary>
public class PoolTicket {
    public Stack<GameObject> m_pool;

    public PoolTicket(Stack<GameObject> _pool) {
        m_pool = _pool;
    }
}
