// The example host: the eye atlas scene, as Unity's editor lays it out.
using UnityEngine;
using UnityEngine.UI;

static class visualizador_scene
{
    /// <summary>
    /// The twelve parts are placed at x = i - 6, from -6 to 5.
    /// </summary>
    static readonly string[] parts = { "ojo2:cornea1", "ojo2:cristalino1", "ojo2:pestanas1", "ojo2:meibomio1", "ojo2:moll1", "ojo2:zeiss1",
        "pSphere1", "limbo:polySurface1", "ojo2:retina1", "ojo2:nervio1", "ojo2:conjuntiva1", "polySurface7" };

    // The sagittal cut of the eyelid: object, real name (system 0).
    static readonly string[,] sagittal = { { "skin", "Región Palpebral" }, { "eyelashes", "Pestañas" }, { "tarsal_glands", "Glándulas Tarsales" },
        { "tarsal_conjunctiva", "Conjuntiva Tarsal" }, { "orbicularis", "Músculo Orbicular" } };

    internal static void Build()
    {
        // Set before anything is built, so NameToLayer finds Lens and Eyelid; any other name gives
        // -1.
        LayerMask.layers["Lens"] = 9;
        LayerMask.layers["Eyelid"] = 10;
        Camera cam = Make.Camera(Make.V(0, 0, -56.087f));
        // 3 << 9 sets bits 9 and 10 (1536); the complement keeps every other layer.
        cam.cullingMask = ~(3 << 9); // Lens and Eyelid layers hidden

        GameObject go = Make.Obj("visualizador_game");
        go.AddComponent<AudioSource>();
        languages lang = go.AddComponent<languages>();
        visualizador_game game = go.AddComponent<visualizador_game>();
        game.main_camera = cam;

        GameObject model = Make.Obj("object");
        for (int i = 0; i < parts.Length; i++)
        {
            // pSphere1 gets a mesh collider in place of a box collider.
            GameObject p = Make.Part(parts[i], model, Make.V(i - 6, 0, 0), parts[i] != "pSphere1");
            if (parts[i] == "pSphere1") p.AddComponent<MeshCollider>();
            if (parts[i] == "ojo2:meibomio1") p.AddComponent<visualizador_meibomius>();
            if (parts[i] == "ojo2:moll1") p.AddComponent<visualizador_moll>();
            if (parts[i] == "ojo2:zeiss1") p.AddComponent<visualizador_zeiss>();
        }
        // The iris hangs under its own iris_anim object, at y 2.
        Make.Part("ojo2:iris1", Make.Obj("iris_anim", model), Make.V(0, 2, 0));
        // Separate roots: the turning chain /main_object/object_y/object_x holds no parts, and
        // focused_object is empty.
        Make.TurningModel();
        Make.Obj("focused_object");

        game.eyelid_complete = Make.Obj("eyelid_complete", null, Make.V(0, -3, 0));
        for (int i = 0; i < sagittal.GetLength(0); i++)
        {
            // Five parts at x = -4, -2, 0, 2 and 4, under a holder at y -3. Layer 10 is Eyelid,
            // which the camera mask hides.
            GameObject p = Make.Part(sagittal[i, 0], game.eyelid_complete, Make.V(2 * i - 4, 0, 0));
            p.layer = 10;
            p.AddComponent<interact_sagittal>().game = go;
            p.AddComponent<object_info_sagittal>().real_name = sagittal[i, 1];
        }

        // The isolated models that Focus clones, out of reach under an inactive holder.
        GameObject isolated = Make.Obj("isolated_models");
        // Under an inactive holder the models are never touchable, don't get Awake, and Find skips
        // them unless inactive objects are asked for.
        isolated.SetActive(false);
        GameObject Isolated(string name)
        {
            GameObject m = Make.Part(name, isolated, default);
            m.AddComponent<interact_focused>().game = go;
            return m;
        }
        game.iris = Isolated("iris");
        game.lens = Isolated("lens");
        game.cornea = Isolated("cornea");
        game.eyelid = Isolated("eyelid");
        game.eyelashes = Isolated("eyelashes");
        game.meibomius_glands = Isolated("meibomius_glands");
        game.moll_glands = Isolated("moll_glands");
        game.zeiss_glands = Isolated("zeiss_glands");

        // Of the three menus only menu_scroll_m starts active.
        game.menu_click_m = Make.Obj("menu_click_m");
        game.menu_click_m.AddComponent<menu_click>().languages_sc = lang;
        game.menu_click_m.SetActive(false);
        game.menu_scroll_m = Make.Obj("menu_scroll_m");
        game.menu_scroll_m.AddComponent<menu_scroll>().languages_sc = lang;
        game.menu_click_focused_m = Make.Obj("menu_click_focused_m");
        game.menu_click_focused_m.AddComponent<menu_click_focused>().languages_sc = lang;
        game.menu_click_focused_m.SetActive(false);

        GameObject canvas = Make.Obj("canvas");
        var info = Make.Obj("panel_info", canvas).AddComponent<panel_info_gui_controller>();
        info.panel = Make.Obj("panel", info.gameObject);
        info.title = Make.Text("title", info.panel);
        info.body = Make.Text("body", info.panel);
        // The panel is made inactive after its texts exist.
        info.panel.SetActive(false);
        info.game = game;
        game.panel_info_sc = info;
        game.panel_coming_soon_o = Make.Obj("panel_coming_soon", canvas);
        game.panel_coming_soon_o.AddComponent<panel_coming_soon>();
        game.panel_coming_soon_o.SetActive(false);
        game.button_reset = new Sprite { name = "button_reset" };
        game.button_back = new Sprite { name = "button_back" };
        game.ui_reset_h = Make.Obj("ui_reset_h", canvas).AddComponent<Image>();
        game.ui_reset_v = Make.Obj("ui_reset_v", canvas).AddComponent<Image>();
        // Both reset images start with the reset sprite; button_back is the other sprite the game
        // holds.
        game.ui_reset_h.sprite = game.ui_reset_v.sprite = game.button_reset;

        game.user_interaction = Make.Obj("user_interaction");
        // Both finger controllers share one object; the focused one starts disabled.
        game.finger_controller_sc = game.user_interaction.AddComponent<visualizador_finger_controller>();
        game.finger_controller_focused_sc = game.user_interaction.AddComponent<visualizador_finger_controller_focused>();
        game.finger_controller_focused_sc.enabled = false;
        game.visualization_mode_sc = Make.Obj("visualization_mode").AddComponent<visualization_mode>();
        game.audio_click = Make.Sound("click");
        game.audio_panel = Make.Sound("panel");
        game.info_click = Make.Sound("info");
    }
}
