/// <summary>
/// Plain data for an AI's speeds, cooldown and targeting mode.
/// </summary>
public class AIEntity {
    public float m_movingSpeed;
    public float m_rotatingSpeed;
    public float m_attackCooldown;
    public AITargetingMode m_targetMode;
}
