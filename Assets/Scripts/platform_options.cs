/// <summary>
/// Target platforms the code can tell apart: Android, IOs and PC.
/// </summary>
public enum platform_options {
    Android,
    IOs,
    PC
}
