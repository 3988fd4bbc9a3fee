/*
 * Area attack, started and stopped by startShooting and stopShooting, which slow movement to half
 * the base speed and restore it. While shooting, it fires once per AIController.m_attackCooldown:
 * every other Health within m_aoeRadius is damaged and pushed outward, a blast effect is borrowed
 * from the pool, a random sound is created, and AIController.animateAOE pauses the AI.
 */
using UnityEngine;

public class MummyAOEAttack : MonoBehaviour {
    public bool m_isShooting;

    private GameSceneLogicController m_logic;

    public GameObject[] m_AOEExplosionSoundPrefabs;

    private Transform m_muzzleTransform;

    private AIController m_aiController;

    public GameObject m_AOEBlastEffect;

    public float m_aoeRadius;
    public float m_aoeDamage;
    public float m_aoeImpactForce;

    /// <summary>
    /// Base damage restored on each borrow from the pool.
    /// </summary>
    private float m_originalBaseDamage;
    protected float m_nextPossibleShot;
    protected MovableCharacter m_movingComponent;

    protected bool m_isPaused = false;

    public virtual void Awake() {
        m_logic = FindObjectOfType<GameSceneLogicController>();
        m_muzzleTransform = transform;
        m_aiController = GetComponent<AIController>();
        m_movingComponent = GetComponent<MovableCharacter>();
        m_originalBaseDamage = m_aoeDamage;
    }

    public virtual void startShooting() {
        m_isShooting = true;
        // Relative to the base speed, so 0.5 halves it whatever the current speed is.
        m_movingComponent.setSpeedMultiplier(0.5f);
    }

    public virtual void stopShooting() {
        m_isShooting = false;
        m_movingComponent.setSpeedMultiplier(1);
    }

    public void OnPauseGame() {
        m_isPaused = true;
    }

    public void OnResumeGame() {
        m_isPaused = false;
    }

    void Update() {
        if (m_isShooting && !m_isPaused && Time.time >= m_nextPossibleShot) {
            // Reads AIController's current cooldown, so charging and cooldown multipliers change
            // the blast rate.
            m_nextPossibleShot = Time.time + m_aiController.m_attackCooldown;
            impactHangarounders();
        }
    }

    private void impactHangarounders() {
        Vector3 center = m_muzzleTransform.position;
        foreach (Health hit in Health.within(center, m_aoeRadius)) {
            if (hit.gameObject == gameObject) continue;
            hit.damage(m_aoeDamage);
            // Pushes away from the blast centre. A Health exactly at the centre gets a zero
            // direction and no push.
            hit.SendMessage("impact", (hit.transform.position - center).normalized * m_aoeImpactForce);
        }
        m_logic.borrow(m_AOEBlastEffect, center, Quaternion.identity);
        Instantiate(m_AOEExplosionSoundPrefabs[Random.Range(0, m_AOEExplosionSoundPrefabs.Length)], center, Quaternion.identity);
        m_aiController.animateAOE();
    }

    public void onPoolBorrow(PoolTicket _ticket) {
        // Restores damage and lets the first blast fire at once after reuse.
        m_aoeDamage = m_originalBaseDamage;
        m_nextPossibleShot = 0;
    }
}
