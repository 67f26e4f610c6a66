// The example host: the main menu has no script in the game; this scene is empty, and the input script's `load` does what its buttons would.
static class main_ui_scene
{
    internal static void Build()
    {
        Make.Camera(Make.V(0, 0, -10));
    }
}
