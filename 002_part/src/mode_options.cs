public enum mode_options {
    Full,
    Free
}
