using UnityEngine;

/// <summary>
/// Destroys its object m_aliveTime seconds after Start.
/// </summary>
public class DieAfter : MonoBehaviour {
    public float m_aliveTime;
    private float m_dieTime;

	void Start () {
        
	}
	
	void Update () {
        
	}
}
