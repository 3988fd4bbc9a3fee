/*
 * Destroys its game object once m_aliveTime seconds have passed since Start, checked each frame.
 */
using UnityEngine;

public class DieAfter : MonoBehaviour {
    public float m_aliveTime;
    private float m_dieTime;

	void Start () {
        m_dieTime = Time.time + m_aliveTime;
	}
	
	void Update () {
        if (Time.time >= m_dieTime) {
            Destroy(gameObject);
        }
	}
}
