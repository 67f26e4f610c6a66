/*
 * Tests the entropion scenes by playing scripted input and then checking the printed lines, object
 * states and animation times. Open stores the preferences after Play.Start and only then runs two
 * frames, so the scene's first frames read them. Steps holds the procedure as a list of scripts,
 * and Upto replays a prefix of it so that a test can begin at any step. After cuts off what was
 * printed before a saved count, so each check sees only what one action caused.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The entropion tutorial, its exploration and its procedure; with the info canvas, title and loading panel they use.
public class entropion_tests
{
    /// <summary>
    /// Msg is the prefix of every line that reports the info panel's message. Filtering the printed
    /// lines by it gives the sequence of messages.
    /// </summary>
    const string Msg = "text /info_canvas/panel/msg: ", Lid = "/main_object/object_y/object_x/eyelid";

    // Starts the scene with the preferences the boot would set.
    static List<string> Open(string scene, string language = "English", string help = "On", string sound = "On")
    {
        var lines = Play.Start(scene);
        PlayerPrefs.SetString("APP_Language", language);
        PlayerPrefs.SetString("APP_Help", help);
        PlayerPrefs.SetString("APP_Sound", sound);
        Play.Do("frames 2");
        return lines;
    }

    // The procedure as a user plays it, step by step.
    static readonly string[] Steps =
    {
        "frames 30", // the Jaeger plate comes in
        "press /jaeger\npoint 1.1 7.98 -6.16 10\npoint 0.97 4.3 -5.75 10\nup\nframes 90", // to the lid and down; the scalpel comes
        "press /scalpel\npoint 2.5 -2.3 -6.2 10\nup\nframes 30\npress /scalpel\npoint 2.5 -3.2 -6.2 10\nup\nframes 120", // both cuts; the forceps come
        "press /forceps\npoint 0.16 -2.75 -7.4 10\nup\npress /forceps\nframes 20\npoint 0.16 3 -7.4 10\nup\nframes 30", // the skin taken away
        "press /jaeger\npoint 1 9.6 -5.75 10\nup\nframes 30", // the Jaeger plate out; the sutures come
        string.Concat(Enumerable.Range(1, 7).Select(i => $"press /sutures/suture{i}\nmove 640 250 5\nup\n")),
        "frames 55", // the camera moves back
    };

    /// <summary>
    /// Upto(0) only opens the procedure, and Upto(Steps.Length) plays all of it. Upto(2) plays the
    /// first two scripts and stops where the scalpel has come in.
    /// </summary>
    static List<string> Upto(int step)
    {
        var lines = Open("entropion_procedure");
        foreach (string s in Steps.Take(step)) Play.Do(s);
        return lines;
    }

    /// <summary>
    /// This returns the lines from index n to the end. With n taken as lines.Count before an
    /// action, an empty result means the action printed nothing.
    /// </summary>
    static List<string> After(List<string> lines, int n) => lines.GetRange(n, lines.Count - n);

    [Theory]
    [InlineData("On", "On")]
    [InlineData("Off", "Off")]
    public void Tutorial_panel_opens_and_once_closed_the_hint_follows_help(string help, string sound)
    {
        var lines = Open("entropion_exploration", help: help, sound: sound);
        // The first four printed lines are skipped. The tutorial title and the panel being shown
        // must come next, in that order.
        Assert.Equal(new[] { Msg + "TUTORIAL HOTZ-CELSUS TECHNIQUE", "active /info_canvas/panel true" }, lines.Skip(4).Take(2));
        Assert.Equal(sound == "On", lines.Contains("sound panel"));
        // n marks where the output of the Close click begins.
        int n = lines.Count;
        Play.Do("button /info_canvas Close");
        var after = After(lines, n);
        // Hiding the panel must be the very first thing that closing prints.
        Assert.Equal("active /info_canvas/panel false", after[0]);
        Assert.Equal(sound == "On", after.Contains("sound click"));
        Assert.Contains(Msg + languages_c.Translate("entropion_exploration"), after);
        // Help alone decides whether the panel comes back with the exploration hint.
        Assert.Equal(help == "On", after.Contains("active /info_canvas/panel true"));
    }

    [Theory]
    [InlineData("English", "TUTORIAL HOTZ-CELSUS TECHNIQUE", "LOADING...")]
    [InlineData("Spanish", "TUTORIAL TÉCNICA HOTZ-CELSUS", "CARGANDO...")]
    public void Title_and_loading_panel_are_in_the_chosen_language(string language, string title, string loading)
    {
        var lines = Open("entropion_exploration", language);
        // The output of show is indented by two spaces, which is why the checks below match that
        // prefix.
        Play.Do("show\nbutton /entropion_exploration_game OpenSurgery\nshow");
        Assert.Contains("  text /info_canvas/panel/title: " + title, lines);
        Assert.Contains(lines, l => l.StartsWith("  Label ") && l.EndsWith(") " + loading));
    }

    [Fact]
    public void Dragging_the_eyelid_down_plays_move_and_stops_the_blinking_past_three_quarters()
    {
        Open("entropion_exploration");
        var move = Play.Get<Animation>(Lid)["move"];
        Material m = Play.Get<Renderer>(Lid).material;
        Play.Do($"press {Lid}\npoint 0.5 1 -6 5\nframes 10");
        // Pointing halfway down the lid puts move at 0.5. An alpha below 1 shows that the blink is
        // still running.
        Assert.Equal(0.5f, move.normalizedTime, 2);
        Assert.True(m.color.a < 1, "still blinking");
        Play.Do("point 0.5 0 -6 5\nup\nframes 20");
        // Released past three quarters, move is set back to 0 and the lid stays fully opaque,
        // which is how the test tells that blinking stopped.
        Assert.Equal(0f, move.normalizedTime);
        Assert.Equal(1f, m.color.a);
    }

    [Fact]
    public void A_drag_off_the_eyelid_turns_the_model_within_limits()
    {
        Open("entropion_exploration");
        Transform x = Play.Find("/main_object/object_y/object_x").transform;
        // A drag that starts on the lid moves the lid and must leave the model unturned.
        Play.Do($"press {Lid}\nmove 1200 400 10\nup\nframes 5");
        Assert.Equal(0f, x.localRotation.y);
        // A drag from empty screen turns the model. The value -0.15 is the y component of the
        // quaternion, not an angle in degrees.
        Play.Do("move 100 360\ndown\nmove 1200 360 10\nup\nframes 20");
        Assert.Equal(-0.15f, x.localRotation.y, 3);
    }

    [Theory]
    [InlineData("entropion_exploration", "button /entropion_exploration_game OpenSurgery", "entropion_procedure")]
    [InlineData("entropion_exploration", "button /entropion_exploration_game APP_Reset", "entropion_exploration")]
    [InlineData("entropion_exploration", "button /entropion_exploration_game APP_Exit", "main_ui")]
    [InlineData("entropion_exploration", "key Escape", "main_ui")]
    [InlineData("entropion_procedure", "button /entropion_procedure_game APP_Reset", "entropion_procedure")]
    [InlineData("entropion_procedure", "button /entropion_procedure_game APP_Exit", "main_ui")]
    [InlineData("entropion_procedure", "key Escape", "main_ui")]
    public void Buttons_and_Escape_load_their_scene(string scene, string input, string next)
    {
        var lines = Open(scene);
        // The panel can be absent. The null-conditional then makes the comparison false, which
        // matches every input that does not end in OpenSurgery.
        panel_loading_c loading = Play.Find("/panel_loading")?.GetComponent<panel_loading_c>();
        Play.Do(input);
        Assert.Equal("scene " + next, lines[^1]);
        Assert.Equal(input.EndsWith("OpenSurgery"), loading?.show == true);
    }

    [Fact]
    public void Procedure_runs_from_the_Jaeger_plate_to_the_finish_then_turns()
    {
        var lines = Upto(Steps.Length);
        string[] ids = { "entropion_jaeger", "entropion_scalpel", "entropion_forceps", "entropion_jaeger2", "entropion_suture", "tutorial_finish" };
        // The messages must appear in exactly this order, one per step, ending with the finish
        // text.
        Assert.Equal(ids.Select(id => Msg + languages_c.Translate(id)), lines.Where(l => l.StartsWith(Msg)));
        Assert.Contains("active /main_object/object_y/object_x/wound_skin true", lines);
        Assert.Contains("active /forceps false", lines);
        for (int i = 1; i <= 7; i++) Assert.Contains($"active /sutures/suture_knot{i} true", lines);
        Assert.Equal(1f, Play.Get<Animation>(Lid)["close"].normalizedTime, 4);
        Assert.Equal(-36.14f, Play.Find("/main_camera").transform.position.z, 2);
        Transform x = Play.Find("/main_object/object_y/object_x").transform;
        // Once the procedure is done, a free drag must turn the model again.
        Play.Do("move 300 300\ndown\nmove 900 400 10\nup");
        Assert.NotEqual(0f, x.rotation.y);
    }

    [Theory]
    [InlineData(1, "press /jaeger\npoint -2 5 -7.65 10\nup\nframes 60")]
    [InlineData(3, "press /forceps\npoint -1.5 -1 -7.4 10\nup\nframes 60")]
    public void A_tool_dropped_short_of_its_target_stays_in_its_step(int step, string drop)
    {
        // The drop lands short of its target, so it must print nothing. Replaying the proper
        // script of the same step must then print a message, which proves the step was still
        // waiting.
        var lines = Upto(step);
        int n = lines.Count;
        Play.Do(drop);
        Assert.Empty(After(lines, n));
        Play.Do(Steps[step]);
        Assert.Contains(After(lines, n), l => l.StartsWith(Msg));
    }

    [Fact]
    public void The_scalpel_only_cuts_forward()
    {
        Upto(2);
        var cut1 = Play.Get<Animation>(Lid)["cut1"];
        // Pointing at x 0.16 takes the cut to about halfway. The point back at x -1.6 moves the
        // scalpel but must not undo any of the cut.
        Play.Do("press /scalpel\npoint 0.16 -2.3 -6.2 10");
        float half = cut1.normalizedTime;
        Play.Do("point -1.6 -2.3 -6.2 10");
        Assert.Equal(0.5f, half, 1);
        Assert.Equal(half, cut1.normalizedTime);
        Assert.Equal(-1.6f, Play.Find("/scalpel").transform.position.x, 2);
    }

    [Fact]
    public void Each_suture_closes_one_seventh_and_ties_its_knot()
    {
        var lines = Upto(5);
        var close = Play.Get<Animation>(Lid)["close"];
        // A full drag of the first suture closes exactly 1/7 of the wound and ties its knot.
        Play.Do("press /sutures/suture1\nmove 640 100 10\nup");
        Assert.Equal(1f / 7, close.normalizedTime, 5);
        Assert.Contains("active /sutures/suture_knot1 true", lines);
        // A short drag adds only part of a seventh (between 1.1/7 and 1.9/7 in total) and ties no
        // knot.
        Play.Do("press /sutures/suture2\nmove 640 300 2\nup");
        Assert.InRange(close.normalizedTime, 1.1f / 7, 1.9f / 7);
        Assert.DoesNotContain("active /sutures/suture_knot2 true", lines);
    }
}
