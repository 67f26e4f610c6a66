// The example host: the interactive eye scene, as Unity's editor lays it out.
using UnityEngine;

static class visualizador_int_scene
{
    internal static void Build()
    {
        Make.Camera(Make.V(0, 0, -10));
        // Each lamp is a separate root with a Light.
        Light Lamp(string name) => Make.Obj(name).AddComponent<Light>();

        GameObject bar = Make.Obj("light_bar");
        var light_bar = bar.AddComponent<visualizador_int_light_bar>();
        light_bar.skin_light_bar = new GUISkin { name = "light_bar" };
        light_bar.light_arrow = new Texture2D { name = "light_arrow" };
        light_bar.light_bar_pushed_sc = Make.Obj("light_bar_pushed").AddComponent<light_bar_pushed>();

        GameObject model = Make.TurningModel();
        // All under object_x: skin at y 5, eyelashes at 3 without a collider, eyelid at 2, iris at
        // 0.
        GameObject skin = Make.Part("skin", model, Make.V(0, 5, 0));
        skin.AddComponent<visualizador_int_object_remover>();
        GameObject lashes = Make.Part("eyelashes", model, Make.V(0, 3, 0), false);
        // The eyelashes script holds the skin, and the eyelid's remover holds the eyelashes.
        lashes.AddComponent<visualizador_int_eyelashes>().skin = skin;
        GameObject eyelid = Make.Part("eyelid", model, Make.V(0, 2, 0));
        eyelid.AddComponent<visualizador_int_object_remover_eyelid>().eyelashes = lashes;

        GameObject iris = Make.Part("iris", model, Make.V(0, 0, 0));
        // The iris has one clip, "anim". It shares the light_bar object with the user interaction
        // script.
        Make.Clips(iris, "anim");
        var iris_sc = iris.AddComponent<visualizador_int_iris>();
        iris_sc.iris = iris;
        iris_sc.light_bar = bar;
        iris_sc.light_var = Lamp("light_var");
        iris_sc.light_normal = Lamp("light_normal");
        iris_sc.light_back = Lamp("light_back");

        Make.Obj("user_interaction").AddComponent<visualizador_int_user_interaction>().light_bar = bar;
        Make.Obj("visualizador_int_game").AddComponent<visualizador_int_game>();
    }
}
