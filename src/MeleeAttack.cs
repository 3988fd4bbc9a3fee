using UnityEngine;

/// <summary>
/// Close-range attack; with m_kamikaze the attacker is meant to die on hitting.
/// </summary>
public class MeleeAttack : MonoBehaviour, IAttackMode {
    public int m_attackDamage;
    /// <summary>
    /// Unscaled damage, kept so damage multipliers apply to the base rather than compounding.
    /// </summary>
    private int m_originalBaseDamage;
    public float m_attackCooldown;
    public bool m_kamikaze;

    /// <summary>
    /// Game time when the cooldown allows the next hit.
    /// </summary>
    private float m_nextPossibleAttackTime;
    private bool m_isAttacking;

    private bool m_isPaused;

    private GameObject m_target;
    private Health m_targetHealth;
    private AIController m_aiController;

    public void OnPauseGame() {
    }

    public void OnResumeGame() {
    }

    void Awake() {
    }

    void Update()
    {
    }

    public void startAttacking(GameObject _target) {
    }

    public void stopAttacking() {
    }

    public void setDamageMultiplier(float _damageMultiplier) {
    }

    public void attack() {
    }

    public void onPoolBorrow(PoolTicket _ticket) {
        
    }
}
