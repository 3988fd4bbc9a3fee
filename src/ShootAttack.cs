using UnityEngine;

/// <summary>
/// Has its object's shooting attack (MummyShooting or MummyAOEAttack) shoot while it attacks.
/// </summary>
public class ShootAttack : MonoBehaviour, IAttackMode{
    private GameObject m_target;
    private Health m_targetHealth;
    
    public void startAttacking(GameObject _target) {
        m_target = _target;
        m_targetHealth = _target.GetComponent<Health>();
        SendMessage("startShooting");
    }

    public void stopAttacking() {
        SendMessage("stopShooting");
    }

    public void attack() {
        
    }
}
