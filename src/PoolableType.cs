/// <summary>
/// Enum that declares no named values.
/// </summary>
public enum PoolableType {
}
