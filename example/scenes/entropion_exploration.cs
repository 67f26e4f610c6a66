// The example host: the entropion exploration scene, as Unity's editor lays it out.
using UnityEngine;

static class entropion_exploration_scene
{
    internal static void Build()
    {
        info_canvas canvas = Make.InfoCanvas();
        Make.Camera(Make.V(0, 0.66f, -36.14f));
        // true leaves the eyelid's box collider on, so pressing the eyelid reaches its scripts;
        // the procedure scene passes false.
        entropion_procedure_eyelid eyelid = Make.Eyelid(true);
        Make.Obj("user_interaction").AddComponent<entropion_exploration_user_interaction>().eyelid_sc = eyelid;
        var loading = Make.Obj("panel_loading").AddComponent<panel_loading_c>();
        loading.skin_panel = new GUISkin();
        // The game gets the eyelid's own blinker and the scene's single info canvas.
        var game = Make.Obj("entropion_exploration_game").AddComponent<entropion_exploration_game>();
        game.eyelid = eyelid.gameObject;
        game.blinker_sc = eyelid.GetComponent<blinker>();
        game.info_canvas_sc = canvas;
        game.panel_loading_sc = loading;
    }
}
