/// <summary>
/// Lets a caller scale a character's movement speed.
/// </summary>
public interface MovableCharacter {
    void setSpeedMultiplier(float _speedMultiplier);
}
