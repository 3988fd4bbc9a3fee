/// <summary>
/// What an attack slows while it shoots.
/// </summary>
public interface MovableCharacter {
    void setSpeedMultiplier(float _speedMultiplier);
}
