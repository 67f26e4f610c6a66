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
}
