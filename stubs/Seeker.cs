// Stand-in for the pathfinding library's Seeker component: it knows no obstacles, so the path it
// answers, one frame after the request, is the straight line from start to end.
using UnityEngine;

public class Seeker : MonoBehaviour {
    private Vector3[] m_pendingPath;

    public void StartPath(Vector3 _start, Vector3 _end) {
        m_pendingPath = new[] { _start, _end };
    }

    void Update() {
        if (m_pendingPath == null) return;
        Vector3[] path = m_pendingPath;
        m_pendingPath = null;
        SendMessage("PathComplete", path);
    }
}
