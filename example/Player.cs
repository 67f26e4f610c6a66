// The example host, in Unity's place: it builds the scene, runs frames from the input script and prints what a user would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Scene names map to their builders, both for the command line and for SceneManager.LoadScene.
    /// Start copies each entry into Engine.scenes, so a name missing here makes Engine.Build print
    /// "error no scene" and build nothing.
    /// </summary>
    static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        { "configuration", configuration_scene.Build },
        { "splashscreen", splashscreen_scene.Build },
        { "main_ui", main_ui_scene.Build },
        { "entropion_exploration", entropion_exploration_scene.Build },
        { "entropion_procedure", entropion_procedure_scene.Build },
        { "visualizador_int", visualizador_int_scene.Build },
        { "visualizador_skull", visualizador_skull_scene.Build },
        { "visualizador", visualizador_scene.Build },
    };

    /// <summary>
    /// Kept from Start, because Play reports each bad line through it.
    /// </summary>
    static Action<string> output;

    public static void Run(string scene, string script, Action<string> print)
    {
        // Start has to come first: it resets the engine and builds the scene before the script's
        // first frame runs.
        Start(scene, print);
        Play(script);
    }

    public static void Start(string scene, Action<string> print)
    {
        output = print;
        // With the invariant culture, F parses "0.5" and vectors print with a dot on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset clears the objects, prefs, time and input, so a second Start begins from nothing.
        Engine.Reset();
        Engine.print = print;
        foreach (var s in scenes) Engine.scenes[s.Key] = s.Value;
        Engine.Build(scene);
    }

    // One command a line; '#' starts a comment.
    public static void Play(string script)
    {
        foreach (string raw in script.Split('\n'))
        {
            // For example, "move 10 20 5  # drag" becomes "move 10 20 5", which splits into four
            // words. A line that holds only a comment is skipped.
            string line = raw.Split('#')[0].Trim();
            if (line.Length == 0) continue;
            try
            {
                Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                output("error " + line);
            }
        }
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Do(string[] w)
    {
        switch (w[0])
        {
            case "frames":
                // Runs w[1] frames; zero or a negative count runs none.
                for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
                break;
            case "press":
                // Inactive objects are found too. The pointer is aimed at the object's screen
                // point, but Engine only sends OnMouseDown if the object is active and has an
                // enabled collider.
                GameObject target = Engine.Find(w[1], true);
                if (target == null) throw new ArgumentException();
                Input.pointer = ScreenPoint(target.transform.position);
                Press(target);
                break;
            case "move":
                // The pointer glides to screen x, y over an optional frame count, one frame by
                // default.
                Glide(new Vector3(F(w[1]), F(w[2]), 0), w.Length > 3 ? int.Parse(w[3]) : 1);
                break;
            case "point":
                // Same as move, but the target is a world point put through the main camera.
                Glide(ScreenPoint(new Vector3(F(w[1]), F(w[2]), F(w[3]))), w.Length > 4 ? int.Parse(w[4]) : 1);
                break;
            case "down":
                // A press with no target: the button is held and has gone down, but there is no
                // drag target, so no OnMouseDown or OnMouseDrag is sent. Scripts see it only
                // through Input.
                Press(null);
                break;
            case "up":
                Input.held = false;
                // went_up stays true for this one frame; Frame clears it.
                Input.went_up = true;
                Engine.Frame();
                break;
            case "touches":
                Input.touches = int.Parse(w[1]);
                break;
            case "key":
                // An unknown key name makes Enum.Parse throw ArgumentException, which Play reports
                // as an error.
                Input.key_up = Enum.Parse<KeyCode>(w[1]);
                Engine.Frame();
                break;
            case "button":
                Button(w[1], w[2]);
                break;
            case "load":
                // Only asks for the scene; the frame ends by building it.
                SceneManager.LoadScene(w[1]);
                Engine.Frame();
                break;
            case "show":
                if (w.Length > 1) Show(w[1]);
                else Show();
                break;
            default:
                throw new ArgumentException();
        }
    }

    // The scene's camera: the first active one.
    static Camera MainCamera() => Engine.All().Find(g => g.activeInHierarchy && g.GetComponent<Camera>() != null)?.GetComponent<Camera>();

    static Vector3 ScreenPoint(Vector3 world)
    {
        // Depth is dropped, so the pointer lies on the screen plane.
        Vector3 p = MainCamera().WorldToScreenPoint(world);
        return new Vector3(p.x, p.y, 0);
    }

    static void Press(GameObject target)
    {
        // Frame makes this the drag target only if it is touchable.
        Engine.press_target = target;
        Input.held = Input.went_down = true;
        Engine.Frame();
    }

    static void Glide(Vector3 to, int frames)
    {
        Vector3 from = Input.pointer;
        for (int i = 1; i <= frames; i++)
        {
            // The pointer steps from where it is; i/frames runs up to 1, so the last frame lands
            // on the target. From (0,0) to (40,0) over 4 frames the steps are 10, 20, 30 and 40.
            Input.pointer = Vector3.Lerp(from, to, i / (float)frames);
            Engine.Frame();
        }
    }

    // What a UI button does: the public method of the object's component that has it.
    static void Button(string path, string method)
    {
        GameObject go = Engine.Find(path, false);
        // Takes the object's first component with a public, parameterless instance method of that
        // name. Send then calls it as a UI button would.
        Component c = go?.components.Find(k => k.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) != null);
        if (c == null) throw new ArgumentException();
        Engine.Send(c, method);
        Engine.Frame();
    }

    static void Show()
    {
        output("show scene " + Engine.scene_name);
        foreach (GameObject go in Engine.All())
            if (go.activeInHierarchy && go.GetComponent<Text>() is Text t)
                output($"  text {Engine.Path(go)}: {t.text}");
        // GUI.drawn is cleared before each OnGUI pass, so this lists only the last frame's
        // drawing.
        foreach (string d in GUI.drawn) output("  " + d);
        Camera cam = MainCamera();
        if (cam != null) output("  camera " + cam.transform.position);
    }

    static void Show(string path)
    {
        GameObject go = Engine.Find(path, true);
        if (go == null) throw new ArgumentException();
        Transform t = go.transform;
        // Reports the world position, the rotation as Euler angles and the local scale. Clip times
        // follow with two decimals.
        string s = $"  {path} active {(go.activeInHierarchy ? "true" : "false")} position {t.position} rotation {t.rotation.eulerAngles} scale {t.localScale}";
        if (go.GetComponent<Animation>() is Animation a)
            foreach (var clip in a.clips) s += $" {clip.Key} {clip.Value.normalizedTime:F2}";
        if (go.GetComponent<Light>() is Light l) s += $" light {l.intensity:F2}";
        if (go.GetComponent<Renderer>() is Renderer r) s += " color " + r.material.color;
        if (go.GetComponent<Image>() is Image i) s += " color " + i.color;
        output(s);
    }
}
