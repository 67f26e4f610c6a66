// Stand-in for the Unity engine's immediate-mode GUI: it records what it draws and tests the pointer against buttons.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RectOffset
    {
        public int left, right;
    }

    public class GUIStyle
    {
        public int fontSize;
        public RectOffset padding = new RectOffset();
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle(), button = new GUIStyle();
    }

    public static class GUI
    {
        // What was drawn on the last frame: kind, rect and text.
        internal static readonly List<string> drawn = new List<string>();
        static GUISkin current, default_skin = new GUISkin();

        public static int depth { get; set; }

        public static GUISkin skin
        {
            get => current;
            set => current = value ?? default_skin;
        }

        static bool Draw(string kind, Rect r, string text)
        {
            drawn.Add($"{kind} {r} {text}");
            return Inside(r, Input.down_at);
        }

        static bool Inside(Rect r, Vector3 p) => r.Contains(p.x, Screen.height - p.y);

        public static void Box(Rect position, string text) => Draw("Box", position, text);

        public static void Label(Rect position, string text) => Draw("Label", position, text);

        // True on the frame the left button goes up inside it, when it also went down inside it.
        public static bool Button(Rect position, string text) => Draw("Button", position, text) && Inside(position, Input.pointer) && Input.went_up;

        // True while the left button is held, when it went down inside it.
        public static bool RepeatButton(Rect position, Texture2D image) => Draw("RepeatButton", position, image?.name) && Input.held;
    }
}
