/// <summary>
/// Enum that declares no named values; variables default to zero.
/// </summary>
public enum NotifierType {
}
