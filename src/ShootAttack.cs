using UnityEngine;

/// <summary>
/// Attack mode that keeps its target and the target's health.
/// </summary>
public class ShootAttack : MonoBehaviour, IAttackMode{
    private GameObject m_target;
    private Health m_targetHealth;
    
    public void startAttacking(GameObject _target) {
    }

    public void stopAttacking() {
        
    }

    public void attack() {
        
    }
}
