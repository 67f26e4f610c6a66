/// <summary>
/// An empty subclass of interact, with behaviour identical to its base.
/// </summary>
public class interact_sagittal : interact
{
}
