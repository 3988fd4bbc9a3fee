public enum AITargetingMode {
}
