/// <summary>
/// Created by Main. Sounds are played by their own prefabs, so nothing calls it yet.
/// </summary>
public class AudioManager {
}
