using UnityEngine;

/// <summary>
/// Area attack around the muzzle that damages and pushes nearby targets with m_aoeImpactForce.
/// </summary>
public class MummyAOEAttack : MonoBehaviour {
    public bool m_isShooting;

    private GameSceneLogicController m_logic;

    public GameObject[] m_AOEExplosionSoundPrefabs;

    private Transform m_muzzleTransform;

    private AIController m_aicontroller;

    public GameObject m_AOEBlastEffect;

    public float m_aoeRadius;
    public float m_aoeDamage;
    public float m_aoeImpactForce;

    /// <summary>
    /// Base damage kept so multipliers do not stack across pool reuse.
    /// </summary>
    private float m_originalBaseDamage;
    /// <summary>
    /// Game time when the next blast is allowed.
    /// </summary>
    protected float m_nextPossibleShot;
    protected MovableCharacter m_movingComponent;

    protected bool m_isPaused = false;

    public virtual void Awake() {
               
    }

    public virtual void startShooting() {
        
    }

    public virtual void stopShooting() {
        
    }

    public void OnPauseGame() {
    }

    public void OnResumeGame() {
    }

    private void impactHangarounders() {
        
    }

    public void onPoolBorrow(PoolTicket _ticket) {
        
    }
}
