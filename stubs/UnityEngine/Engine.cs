// Stand-in for the Unity engine: the frame, messages by name, scene loading, input, time, preferences and resources.
// A host program registers a builder for each scene and drives the frames (Unity's own part, which is not rebuilt).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        internal static System.Action<string> print = System.Console.WriteLine;
        internal static bool building;
        internal static string scene_name, next_scene;
        internal static GameObject press_target, drag_target;

        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        internal static void Print(string line)
        {
            if (!building) print(line);
        }

        internal static void Reset()
        {
            roots.Clear();
            PlayerPrefs.strings.Clear();
            PlayerPrefs.ints.Clear();
            Time.time = 0;
            Input.held = Input.went_down = Input.went_up = false;
            Input.touches = 0;
            Input.pointer = new Vector3();
            press_target = drag_target = null;
            next_scene = null;
            Random.source = new System.Random(1);
        }

        // Every object, depth first from the roots.
        internal static List<GameObject> All()
        {
            var all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray()) Walk(root.transform, all);
            return all;
        }

        static void Walk(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform child in t.children) Walk(child, all);
        }

        internal static string Path(GameObject go) =>
            (go.transform.parent == null ? "" : Path(go.transform.parent.gameObject)) + "/" + go.name;

        internal static GameObject Find(string path, bool inactive) =>
            All().Find(g => (inactive || g.activeInHierarchy) && (path.StartsWith("/") ? Path(g) == path : (Path(g) + "/").EndsWith("/" + path + "/")));

        internal static void Send(Component c, string message)
        {
            var key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (System.Type t = c.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                methods[key] = m;
            }
            try
            {
                m?.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                print($"error {c.GetType().Name}.{message}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        internal static void Awake(Component c)
        {
            c.awoken = true;
            Send(c, "Awake");
        }

        // Awake for every component of the object and its children that is now active and has not had it.
        internal static void Wake(GameObject go)
        {
            var all = new List<GameObject>();
            Walk(go.transform, all);
            foreach (GameObject g in all)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (!c.awoken) Awake(c);
        }

        internal static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Transform) return;
            for (System.Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(src);
                    f.SetValue(dst, v != null && map.TryGetValue(v, out object mapped) ? mapped : v);
                }
            dst.Cloned();
        }

        static bool Touchable(GameObject go) =>
            go != null && !go.destroyed && go.activeInHierarchy && go.components.Exists(c => c is Collider col && col.enabled);

        static void SendAll(GameObject go, string message)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour) Send(c, message);
        }

        static List<Behaviour> Live()
        {
            var live = new List<Behaviour>();
            foreach (GameObject g in All())
                foreach (Component c in g.components)
                    if (c is Behaviour b && b.enabled && g.activeInHierarchy) live.Add(b);
            return live;
        }

        // Start for every behaviour that is due, those enabled or activated by a Start among them.
        static void Starts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (Behaviour b in Live())
                    if (!b.started && b.awoken && b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy)
                    {
                        b.started = again = true;
                        Send(b, "Start");
                    }
            }
        }

        static void Each(string message)
        {
            foreach (Behaviour b in Live())
            {
                if (!b.enabled || b.gameObject.destroyed || !b.gameObject.activeInHierarchy || !b.started) continue;
                if (message == "OnGUI") GUI.skin = null;
                Send(b, message);
            }
        }

        // One frame: pointer messages, due Starts, Updates, OnGUIs, then a scene load that was asked for.
        internal static void Frame()
        {
            Time.time += Time.deltaTime;
            if (Input.went_down)
            {
                Input.down_at = Input.pointer;
                drag_target = Touchable(press_target) ? press_target : null;
                if (drag_target != null) SendAll(drag_target, "OnMouseDown");
            }
            else if (Input.held && Touchable(drag_target)) SendAll(drag_target, "OnMouseDrag");
            if (!Input.held) drag_target = null;
            Starts();
            Each("Update");
            GUI.drawn.Clear();
            Each("OnGUI");
            Input.went_down = Input.went_up = false;
            Input.key_up = null;
            if (next_scene != null) Build(next_scene);
        }

        internal static void Build(string name)
        {
            next_scene = null;
            roots.Clear();
            press_target = drag_target = null;
            if (!scenes.TryGetValue(name, out System.Action builder))
            {
                print("error no scene " + name);
                return;
            }
            scene_name = name;
            print("scene " + name);
            building = true;
            builder();
            building = false;
            foreach (GameObject root in roots.ToArray()) Wake(root);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This stub fixes every frame at 0.02 s, whereas Unity gives the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 0.02f;

        public static float time { get; internal set; }
    }

    public enum ScreenOrientation { LandscapeLeft, AutoRotation }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub; Unity gives the real screen size.
        /// </summary>
        public static int width => 1280;

        public static int height => 720;

        public static ScreenOrientation orientation { get; set; }
    }

    /// <summary>
    /// This stub has only Escape; Unity's KeyCode has a value for each key.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        internal static Vector3 pointer, down_at;
        internal static bool held, went_down, went_up;
        internal static KeyCode? key_up;
        internal static int touches;

        public static Vector3 mousePosition => pointer;

        public static int touchCount => touches;

        /// <summary>
        /// Only button 0 is tracked in this stub; Unity reports the other buttons too.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;

        public static bool GetKeyUp(KeyCode key) => key_up == key;
    }

    public struct Scene
    {
        public string name;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static string GetString(string key) => strings.TryGetValue(key, out string v) ? v : "";

        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;

        /// <summary>
        /// This stub keeps values in memory until Engine.Reset and prints a pref line on a change.
        /// Unity's PlayerPrefs keep values between runs.
        /// </summary>
        public static void SetString(string key, string value)
        {
            if (GetString(key) != value || !strings.ContainsKey(key)) Engine.Print($"pref {key} = {value}");
            strings[key] = value;
        }

        public static void SetInt(string key, int value)
        {
            if (GetInt(key) != value || !ints.ContainsKey(key)) Engine.Print($"pref {key} = {value}");
            ints[key] = value;
        }
    }

    public static class Resources
    {
        // Resources/<path>.* beside the build: a .txt file is a TextAsset, any other a blank sound of that name.
        public static Object Load(string path)
        {
            string dir = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path));
            string name = System.IO.Path.GetFileName(path);
            string[] files = System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFiles(dir, name + ".*") : new string[0];
            if (files.Length == 0) return null;
            if (files[0].EndsWith(".txt")) return new TextAsset { name = name, text = System.IO.File.ReadAllText(files[0]) };
            return new AudioClip { name = name };
        }

        /// <summary>
        /// The type is ignored here; Unity returns only an asset of that type.
        /// </summary>
        public static Object Load(string path, System.Type type) => Load(path);
    }

    public enum SystemLanguage { English, Spanish }

    public static class Application
    {
        /// <summary>
        /// Read from the LANG variable, with only English and Spanish; Unity reports the device's
        /// language.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            (System.Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("es") ? SystemLanguage.Spanish : SystemLanguage.English;

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) => Engine.next_scene = name;

        /// <summary>
        /// This returns nothing and loads at the end of the current Frame; Unity's returns an
        /// AsyncOperation.
        /// </summary>
        public static void LoadSceneAsync(string name) => LoadScene(name);

        /// <summary>
        /// The scene carries only its name in this stub.
        /// </summary>
        public static Scene GetActiveScene() => new Scene { name = Engine.scene_name };
    }
}
