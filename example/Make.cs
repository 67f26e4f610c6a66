// The example host: helpers with which its scene builders lay out objects and wire fields, as Unity's editor would.
using UnityEngine;
using UnityEngine.UI;

static class Make
{
    internal static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

    internal static GameObject Obj(string name, GameObject parent = null, Vector3 position = default)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = position;
        return go;
    }

    // A model part: a renderer, and a box collider when the user touches it.
    internal static GameObject Part(string name, GameObject parent, Vector3 position, bool collider = true)
    {
        GameObject go = Obj(name, parent, position);
        go.AddComponent<Renderer>();
        if (collider) go.AddComponent<BoxCollider>();
        return go;
    }

    // The pair the scripts turn by a drag: /main_object/object_y/object_x; gives object_x.
    internal static GameObject TurningModel() => Obj("object_x", Obj("object_y", Obj("main_object")));

    internal static Camera Camera(Vector3 position) => Obj("main_camera", null, position).AddComponent<Camera>();

    internal static Animation Clips(GameObject go, params string[] clips)
    {
        var a = go.AddComponent<Animation>();
        foreach (string clip in clips) a.clips[clip] = new AnimationState();
        return a;
    }

    // Blank placeholders with a name.
    internal static AudioClip Sound(string name) => new AudioClip { name = name };

    internal static Text Text(string name, GameObject parent, string text = "")
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    // The entropion scenes: the turning model /main_object/object_y/object_x with the eyelid, and the info canvas.
    internal static entropion_procedure_eyelid Eyelid(bool touchable)
    {
        GameObject lid = Part("eyelid", TurningModel(), V(0.5f, 2, -6));
        lid.GetComponent<BoxCollider>().enabled = touchable;
        Clips(lid, "move", "cut1", "cut2", "close");
        lid.AddComponent<blinker>();
        var e = lid.AddComponent<entropion_procedure_eyelid>();
        e.eyelid = lid;
        return e;
    }

    internal static info_canvas InfoCanvas()
    {
        GameObject go = Obj("info_canvas"), panel = Obj("panel", go);
        panel.SetActive(false);
        go.AddComponent<AudioSource>();
        var c = go.AddComponent<info_canvas>();
        c.panel = panel;
        c.msg = Text("msg", panel);
        Text("title", panel).gameObject.AddComponent<gui_text_l>().text_id = "TUTORIAL_ENTROPION";
        c.audio_panel = Sound("panel");
        c.audio_click = Sound("click");
        return c;
    }
}
