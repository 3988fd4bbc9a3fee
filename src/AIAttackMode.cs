/// <summary>
/// Chooses between melee and shooting attacks for an AI.
/// </summary>
public enum AIAttackMode {
    Melee,
    Shoot
}
