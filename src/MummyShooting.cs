/*
 * Projectile attack, started and stopped by startShooting and stopShooting, which scale movement
 * by m_whileShootingMoveMultiplier and back to 1. While shooting, every projectileCooldown seconds
 * it borrows a projectile at its own transform, fires it forward at projectileSpeed, plays a
 * random shot sound, and calls AIController.fireballShot. damageAt gives the distance falloff of
 * damage.
 */
using UnityEngine;

public class MummyShooting : MonoBehaviour {

    public bool m_isShooting;
    private GameSceneLogicController m_logic;
    private Transform m_muzzleTransform;
    public int projectileDamage;
    private int m_originalBaseDamage;

    public float projectileSpeed;
    public float projectileCooldown;

    public GameObject projectile;

    public AudioClip[] m_shootSounds;
    private AudioSource m_audioSource;

    public float m_whileShootingMoveMultiplier;

    public float m_damageFalloffStart;
    public float m_damageFalloffEnd;

    /// <summary>
    /// 0 after a borrow, so the first shot fires at once.
    /// </summary>
    protected float m_nextPossibleShot;
    protected MovableCharacter m_movingComponent;

    protected bool m_isPaused = false;

    public virtual void Awake() {
        m_logic = FindObjectOfType<GameSceneLogicController>();
        m_muzzleTransform = transform;
        m_audioSource = GetComponent<AudioSource>();
        m_movingComponent = GetComponent<MovableCharacter>();
        m_originalBaseDamage = projectileDamage;
    }

    public virtual void startShooting() {
        m_isShooting = true;
        m_movingComponent.setSpeedMultiplier(m_whileShootingMoveMultiplier);
    }

    public virtual void stopShooting() {
        m_isShooting = false;
        m_movingComponent.setSpeedMultiplier(1);
    }

    void Update() {
        // Skips the frame unless shooting, unpaused and past the cooldown.
        if (!m_isShooting || m_isPaused || Time.time < m_nextPossibleShot) return;
        m_nextPossibleShot = Time.time + projectileCooldown;
        GameObject shot = m_logic.borrow(projectile, m_muzzleTransform.position, m_muzzleTransform.rotation);
        // Passes this shooter to Projectile.fire along with the velocity.
        shot.GetComponent<Projectile>().fire(this, m_muzzleTransform.forward * projectileSpeed);
        m_audioSource.PlayOneShot(m_shootSounds[Random.Range(0, m_shootSounds.Length)]);
        // Holds the AI still for half a second and keeps its burning emitter on for one second.
        GetComponent<AIController>().fireballShot();
    }

    public int damageAt(float _distance) {
        // Full damage up to the falloff start, falling linearly to 0 at its end. With start 5, end
        // 15 and damage 20, a distance of 10 gives 0.5·20 = 10, and any distance of 15 or more
        // gives 0. The result is truncated to an int.
        return (int)(projectileDamage * Mathf.Clamp01((m_damageFalloffEnd - _distance) / (m_damageFalloffEnd - m_damageFalloffStart)));
    }

    public void OnPauseGame() {
        m_isPaused = true;
    }

    public void OnResumeGame() {
        m_isPaused = false;
    }

    public void setDamageMultiplier(float _damageMultiplier) {
        // Truncated to an int from the base captured in Awake.
        projectileDamage = (int)(m_originalBaseDamage * _damageMultiplier);
    }

    public void onPoolBorrow(PoolTicket _ticket) {
        // Restores damage and lets the first shot fire at once after reuse.
        projectileDamage = m_originalBaseDamage;
        m_nextPossibleShot = 0;
    }
}
