public enum AIAttackMode {
}
