using UnityEngine;

/// <summary>
/// Enemy that deals area damage within m_aoeRadius when it explodes.
/// </summary>
public class ExplosiveMummy : MonoBehaviour {
    public GameObject m_AOEBlastEffect;
    public GameObject[] m_AOEExplosionSoundPrefabs;

    public float m_aoeRadius;
    public float m_aoeDamage;

    private void explode() {
        
    }
}
