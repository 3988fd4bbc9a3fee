/// <summary>
/// Chooses whether an AI targets the nearest or the weakest.
/// </summary>
public enum AITargetingMode {
    Nearest,
    Weakest
}
