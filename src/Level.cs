/// <summary>
/// Scene index cast for Application.LoadLevel; declares no named values.
/// </summary>
public enum Level {
}
