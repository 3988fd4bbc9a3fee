/*
 * Moves by a fixed velocity each frame. When it touches something with Health, it deals the
 * shooter's damage for the distance travelled since fire and returns to its pool; anything without
 * Health is passed through.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {
    private MummyShooting m_shooter;
    private Vector3 m_velocity;
    private Vector3 m_start;

    public void fire(MummyShooting _shooter, Vector3 _velocity) {
        m_shooter = _shooter;
        m_velocity = _velocity;
        m_start = transform.position;
    }

    void Update() {
        transform.position += m_velocity * Time.deltaTime;
    }

    void OnTriggerEnter(Collider _collider) {
        Health health = _collider.GetComponent<Health>();
        if (health == null) return;
        health.damage(m_shooter.damageAt(Vector3.Distance(transform.position, m_start)));
        GetComponent<Poolable>().returnToPool();
    }
}
