// The example host: the splash screen scene, as Unity's editor lays it out.
using UnityEngine;
using UnityEngine.UI;

static class splashscreen_scene
{
    internal static void Build()
    {
        Make.Camera(Make.V(0, 0, -10));
        var image = Make.Obj("image", Make.Obj("canvas")).AddComponent<Image>();
        image.sprite = new Sprite { name = "splash" };
        image.color = new Color(1, 1, 1, 0);
        var game = Make.Obj("splashscreen_game").AddComponent<splashcreen_game>();
        game.image = image;
        game.level_name = "main_ui";
    }
}
