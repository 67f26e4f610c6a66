// Stand-in for the Unity engine: the built-in components and assets the game's scripts use. Nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // An orthographic mapping: screen centre at the camera, a fixed number of pixels per world unit.
        internal const float pixels_per_unit = 30f;

        public int cullingMask { get; set; } = -1;

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * pixels_per_unit + Screen.width / 2f, (p.y - c.y) * pixels_per_unit + Screen.height / 2f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - Screen.width / 2f) / pixels_per_unit + c.x, (p.y - Screen.height / 2f) / pixels_per_unit + c.y, p.z + c.z);
        }
    }

    public static class LayerMask
    {
        // The project's layer names (its settings).
        internal static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 } };

        public static int NameToLayer(string name) => layers.TryGetValue(name, out int l) ? l : -1;
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);

        // The scripts only use the main colour, "_Color".
        public Color GetColor(string property) => color;

        public void SetColor(string property, Color c) => color = c;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        // A unit mesh, scaled as the object is.
        public Bounds bounds => new Bounds { size = transform.lossyScale };

        internal override void Cloned() => material = new Material { color = material.color };
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class AnimationState
    {
        public bool enabled;
        public float weight, speed, normalizedTime;
    }

    public class Animation : Behaviour
    {
        // The clips the scene gives it.
        internal readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

        public AnimationState this[string clip] => clips.TryGetValue(clip, out AnimationState s) ? s : null;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => PlayClipAtPoint(clip, transform.position);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Print("sound " + clip?.name);
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }
}
