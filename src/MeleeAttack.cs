/*
 * Melee attack mode: while attacking and not paused, it hits the target's Health once per
 * m_attackCooldown and has AIController play the attack pause. A kamikaze attacker sends death to
 * its own object after the first hit. Damage multipliers scale from the base captured in Awake,
 * and a borrow from the pool resets them.
 */
using UnityEngine;

public class MeleeAttack : MonoBehaviour, IAttackMode {
    public int m_attackDamage;
    private int m_originalBaseDamage;
    public float m_attackCooldown;
    public bool m_kamikaze;

    /// <summary>
    /// Reset to 0 on borrow, so the first hit lands on the first frame of attacking.
    /// </summary>
    private float m_nextPossibleAttackTime;
    private bool m_isAttacking;

    private bool m_isPaused;

    private GameObject m_target;
    private Health m_targetHealth;
    private AIController m_aiController;

    public void OnPauseGame() {
        m_isPaused = true;
    }

    public void OnResumeGame() {
        m_isPaused = false;
    }

    void Awake() {
        m_aiController = GetComponent<AIController>();
        m_originalBaseDamage = m_attackDamage;
    }

    void Update()
    {
        if (m_isAttacking && !m_isPaused && Time.time >= m_nextPossibleAttackTime) {
            attack();
        }
    }

    public void startAttacking(GameObject _target) {
        m_target = _target;
        // The Health is cached here, so switching targets needs a new startAttacking call.
        m_targetHealth = _target.GetComponent<Health>();
        m_isAttacking = true;
    }

    public void stopAttacking() {
        m_isAttacking = false;
    }

    public void setDamageMultiplier(float _damageMultiplier) {
        // Truncated to an int: a base of 15 with 1.5 gives 22.
        m_attackDamage = (int)(m_originalBaseDamage * _damageMultiplier);
    }

    public void attack() {
        // Uses this component's own cooldown, not AIController's m_attackCooldown.
        m_nextPossibleAttackTime = Time.time + m_attackCooldown;
        m_targetHealth.damage(m_attackDamage);
        m_aiController.meleeAttackMade();
        if (m_kamikaze) {
            // SendMessage calls death on every component of the object that has one.
            SendMessage("death");
        }
    }

    public void onPoolBorrow(PoolTicket _ticket) {
        m_attackDamage = m_originalBaseDamage;
        m_nextPossibleAttackTime = 0;
    }
}
