/// <summary>
/// Adds nothing to interact; it touches and highlights exactly as interact does.
/// </summary>
public class interact_focused : interact
{
}
