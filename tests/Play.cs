/*
 * Holds the output of one run and the helpers that every test uses to start a scene, feed it
 * scripts of input commands, and look up objects and components by path. Start must come first: it
 * sets LANG, replaces lines and starts the player, so every later Do, Find, Get or Click acts on
 * that scene.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Drives the example as a user would, and reads what it printed and what is on the screen.
static class Play
{
    /// <summary>
    /// This is static and replaced on each Start, so two tests at once would share it; the assembly
    /// attribute turns parallel runs off.
    /// </summary>
    internal static List<string> lines;

    internal static List<string> Start(string scene, string lang = "en_US.UTF-8")
    {
        System.Environment.SetEnvironmentVariable("LANG", lang);
        lines = new List<string>();
        Player.Start(scene, lines.Add);
        return lines;
    }

    internal static List<string> Run(string scene, string script, string lang = "en_US.UTF-8")
    {
        Start(scene, lang);
        Player.Play(script);
        return lines;
    }

    internal static void Do(string script) => Player.Play(script);

    internal static GameObject Find(string path) => Engine.Find(path, true);

    internal static T Get<T>(string path) where T : Component => Find(path).GetComponent<T>();

    // Clicks the GUI button drawn on the last frame with this text.
    internal static void Click(string text)
    {
        string drawn = GUI.drawn.Find(d => d.StartsWith("Button ") && d.EndsWith(") " + text));
        Xunit.Assert.True(drawn != null, "no button " + text + " in: " + string.Join(" | ", GUI.drawn));
        Match m = Regex.Match(drawn, @"\(([-\d.]+), ([-\d.]+), ([-\d.]+), ([-\d.]+)\)");
        float F(int i) => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture);
        // The drawn rect is (x, y, width, height) from the top of the screen, and the mouse counts
        // y from the bottom. For example, (100, 50, 200, 40) on a 720-pixel screen gives a click
        // at 200, 650.
        float x = F(1) + F(3) / 2, y = Screen.height - (F(2) + F(4) / 2);
        Do(System.FormattableString.Invariant($"move {x} {y}\ndown\nup"));
    }
}
