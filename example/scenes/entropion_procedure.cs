// The example host: the entropion procedure scene, as Unity's editor lays it out; the tools wait off screen.
using UnityEngine;

static class entropion_procedure_scene
{
    internal static void Build()
    {
        info_canvas canvas = Make.InfoCanvas();
        Camera cam = Make.Camera(Make.V(0, 0.66f, -36.14f));
        // The eyelid's collider is off here, so a press on it sends nothing. model is its parent,
        // object_x.
        entropion_procedure_eyelid eyelid_sc = Make.Eyelid(false);
        GameObject lid = eyelid_sc.gameObject, model = lid.transform.parent.gameObject;
        var blink = lid.GetComponent<blinker>();
        var anim = Make.Obj("animator_go").AddComponent<animator_go>();
        // Both wound skins sit at one spot and have no collider; only wound_skin_r starts active.
        GameObject skin_r = Make.Part("wound_skin_r", model, Make.V(0.16f, -2.75f, -6.3f), false);
        GameObject skin = Make.Part("wound_skin", model, Make.V(0.16f, -2.75f, -6.3f), false);
        skin.SetActive(false);

        // Tools are roots with their collider off, so they can't be pressed until a script enables
        // it. The camera at x 0 sees about ±21.3 units (640 px / 30 px per unit), so tools at x
        // ±30 start off screen.
        GameObject Tool(string name, Vector3 at)
        {
            GameObject go = Make.Part(name, null, at);
            go.GetComponent<BoxCollider>().enabled = false;
            return go;
        }
        GameObject jaeger = Tool("jaeger", Make.V(-30, 0.36f, -7.65f));
        var j = jaeger.AddComponent<entropion_procedure_jaeger>();
        j.main_camera = cam; j.anim_sc = anim; j.eyelid = lid; j.eyelid_sc = eyelid_sc; j.eyelid_blinker_sc = blink;

        // Each cut: three path points in increasing x, from where the scalpel comes in, and its arrows.
        GameObject[] Cut(string name, string arrows, float y, float mid, out GameObject group)
        {
            GameObject root = Make.Obj(name);
            group = Make.Obj(arrows);
            group.SetActive(false);
            var path = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // The points run x = -1.672, 0.164, 2.0. The middle point is at mid height and the
                // ends at y; for cut 1 that is -2.294, -2.1, -2.294.
                path[i] = Make.Obj("p" + i, root, Make.V(-1.672f + 1.836f * i, i == 1 ? mid : y, -6.213f));
                // Each arrow copies its point's world position, with delays 0, 0.2 and 0.4. The
                // inactive group is a root of its own.
                Make.Part("arrow" + i, group, path[i].transform.position, false).AddComponent<entropion_procedure_arrow>().delay = 0.2f * i;
            }
            return path;
        }
        GameObject scalpel = Tool("scalpel", Make.V(30, -2.294f, -6.213f));
        scalpel.SetActive(false);
        var sc = scalpel.AddComponent<entropion_procedure_scalpel>();
        sc.main_camera = cam; sc.eyelid = lid; sc.anim_sc = anim;
        // out writes the group straight into the scalpel's field. The game later gets that same
        // top group.
        sc.cut_path1 = Cut("cut_path1", "arrow_group_top", -2.294f, -2.1f, out sc.arrow_group_top);
        sc.cut_path2 = Cut("cut_path2", "arrow_group_bottom", -3.2f, -3.4f, out sc.arrow_group_bottom);

        GameObject forceps = Tool("forceps", Make.V(-30, 2.11f, -7.4f));
        Make.Clips(forceps, "close");
        var f = forceps.AddComponent<entropion_procedure_disection_forceps>();
        f.main_camera = cam; f.wound_skin = skin; f.forceps = forceps;

        GameObject sutures = Make.Obj("sutures");
        sutures.SetActive(false);
        var s = sutures.AddComponent<entropion_procedure_sutures>();
        s.eyelid = lid;
        // The sutures component has numbered fields, so they are set by name. GetField finds
        // public fields only, and a name it doesn't find gives null and a NullReferenceException.
        void Set(string field, object value) => typeof(entropion_procedure_sutures).GetField(field).SetValue(s, value);
        for (int i = 1; i <= 7; i++)
        {
            // For i = 1 to 7, x is -1.5, -1, ... 1.5.
            Vector3 at = Make.V(-2 + 0.5f * i, -2.75f, -6.3f);
            GameObject suture = Make.Part("suture" + i, sutures, at), knot = Make.Obj("suture_knot" + i, sutures, at);
            suture.SetActive(false);
            knot.SetActive(false);
            Set("suture" + i, suture);
            Set("suture" + i + "_sc", suture.AddComponent<entropion_procedure_suture>());
            Set("suture" + i + "_blinker_sc", suture.AddComponent<blinker>());
            Set("suture_knot" + i, knot);
            var k = knot.AddComponent<entropion_procedure_suture_knot>();
            // x, y and z are a chain, each the child of the one before.
            k.x = Make.Obj("x", knot);
            k.y = Make.Obj("y", k.x);
            k.z = Make.Obj("z", k.y);
        }

        var turn = Make.Obj("user_interaction").AddComponent<entropion_procedure_user_interaction>();
        // Disabled, it gets no Start or Update until a script enables it.
        turn.enabled = false;
        // The game is wired to the very component instances the tools and sutures hold.
        var game = Make.Obj("entropion_procedure_game").AddComponent<entropion_procedure_game>();
        game.main_camera = cam; game.anim_sc = anim; game.eyelid = lid; game.eyelid_sc = eyelid_sc; game.eyelid_blinker_sc = blink;
        game.jaeger = jaeger; game.jaeger_sc = j; game.scalpel = scalpel; game.scalpel_sc = sc; game.arrow_group_top = sc.arrow_group_top;
        game.wound_skin_r = skin_r; game.wound_skin = skin; game.forceps = forceps; game.forceps_sc = f;
        game.sutures = sutures; game.sutures_sc = s; game.user_interaction = turn; game.info_canvas_sc = canvas;
    }
}
