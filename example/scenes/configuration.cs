// The example host: the boot scene, as Unity's editor lays it out.
static class configuration_scene
{
    internal static void Build()
    {
        var c = Make.Obj("configuration").AddComponent<configuration>();
        c.mode = mode_options.y2020;
        c.platform = platform_options.Android;
        c.next_level_name = "splashscreen";
        c.version = "1.0";
    }
}
