using UnityEngine;

/// <summary>
/// Ranged attack firing projectile prefabs with damage that falls off with distance.
/// </summary>
public class MummyShooting : MonoBehaviour {

    public bool m_isShooting;
    private GameSceneLogicController m_logic;
    private Transform m_muzzleTransform;
    public int projectileDamage;
    /// <summary>
    /// Base damage kept so multipliers apply to the unscaled value.
    /// </summary>
    private int m_originalBaseDamage;

    public float projectileSpeed;
    public float projectileCooldown;

    public GameObject projectile;

    public AudioClip[] m_shootSounds;
    private AudioSource m_audioSource;

    /// <summary>
    /// Movement speed factor applied while shooting.
    /// </summary>
    public float m_whileShootingMoveMultiplier;

    /// <summary>
    /// Distances between which projectile damage falls off.
    /// </summary>
    public float m_damageFalloffStart;
    public float m_damageFalloffEnd;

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

    public void setDamageMultiplier(float _damageMultiplier) {
    }

    public void onPoolBorrow(PoolTicket _ticket) {
        
    }
}
