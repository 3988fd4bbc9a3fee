/*
 * On a death message, damages every Health within m_aoeRadius except its own, then spawns a blast
 * effect and one random explosion sound at its position.
 */
using UnityEngine;

public class ExplosiveMummy : MonoBehaviour {
    public GameObject m_AOEBlastEffect;
    public GameObject[] m_AOEExplosionSoundPrefabs;

    public float m_aoeRadius;
    public float m_aoeDamage;

    void death() {
        explode();
    }

    private void explode() {
        foreach (Health hit in Health.within(transform.position, m_aoeRadius)) {
            if (hit.gameObject != gameObject) hit.damage(m_aoeDamage);
        }
        Instantiate(m_AOEBlastEffect, transform.position, Quaternion.identity);
        // Integer Random.Range excludes the upper bound, so every prefab index can be picked.
        Instantiate(m_AOEExplosionSoundPrefabs[Random.Range(0, m_AOEExplosionSoundPrefabs.Length)], transform.position, Quaternion.identity);
    }
}
