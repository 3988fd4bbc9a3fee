/// <summary>
/// Enum that declares no named values, so only zero occurs by default.
/// </summary>
public enum AIEvasionMode {
}
