/// <summary>
/// Three named modes, Full, Free and y2020, available as options.
/// </summary>
public enum mode_options {
    Full,
    Free,
    y2020
}
