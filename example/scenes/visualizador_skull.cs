// The example host: the skull viewer scene, as Unity's editor lays it out.
using UnityEngine;

static class visualizador_skull_scene
{
    internal static void Build()
    {
        Make.Camera(Make.V(0, 0, -10));
        Make.Part("skull", Make.TurningModel(), default, false);

        var game = Make.Obj("visualizador_skull_game").AddComponent<visualizador_skull_game>();
        game.finger_controller_sc = Make.Obj("finger_controller").AddComponent<TouchScript.Behaviors.Visualizer.finger_controller>();
        game.loading_dialog_sc = Make.Obj("panel_loading").AddComponent<panel_loading_c>();
        game.loading_dialog_sc.skin_panel = new GUISkin { name = "panel_loading" };
    }
}
