/*
 * Tests the interactive eye and skull scenes with mouse scripts and reads the pupil animation
 * time, light intensities and local rotations. By the asserts, the pupil time sits near 0 after
 * full light and near 1 after a held touch. Turn is compared with start to tell whether a drag
 * turned a model.
 */
using UnityEngine;
using Xunit;

// The interactive eye (light bar, pupil, double tap, drag) and the skull viewer.
public class visualizador_int_tests
{
    /// <summary>
    /// Euler(0, 0, 0) is the identity rotation, so models that have not turned compare equal to it.
    /// </summary>
    static readonly Quaternion start = Quaternion.Euler(0, 0, 0);

    static float Pupil() => Play.Get<Animation>("iris")["anim"].normalizedTime;

    static Quaternion Turn(string path) => Play.Find(path).transform.localRotation;

    [Fact]
    public void Light_bar_closes_and_opens_the_pupil_a_held_touch_opens_it_and_only_a_drag_off_the_bar_turns_the_eye()
    {
        // The drag starts on the bar at x 105 and rises from y 360 to 600, which sets light_var to
        // 1. After 300 frames the pupil is near 0, and neither axis has turned.
        Play.Run("visualizador_int", "frames 30\nmove 105 360\ndown\nmove 105 600 10\nframes 300");
        Assert.Equal(1f, Play.Get<Light>("light_var").intensity, 2);
        Assert.Equal(0.5f, Play.Get<Light>("light_normal").intensity);
        Assert.InRange(Pupil(), -0.05f, 0.05f);
        Assert.Equal(start, Turn("object_x"));
        Assert.Equal(start, Turn("object_y"));
        // A press held on the iris for 600 frames takes the pupil to about 1. Releasing it brings
        // the pupil back near 0 within 300 frames.
        Play.Do("up\npress iris\nframes 600");
        Assert.InRange(Pupil(), 0.95f, 1.05f);
        Play.Do("up\nframes 300");
        Assert.InRange(Pupil(), -0.05f, 0.05f);
        // Dragging the bar down to y 150 dims the light, and the pupil settles between 0.8 and
        // 0.9.
        Play.Do("move 105 360\ndown\nmove 105 150 10\nup\nframes 500");
        Assert.InRange(Pupil(), 0.8f, 0.9f);
        // This drag starts off the bar at x 600 and ends near it. The light stays dim, so the drag
        // did not move the bar, and it turns the eye instead.
        Play.Do("move 600 360\ndown\nmove 100 600 10\nup\nframes 1");
        Assert.InRange(Play.Get<Light>("light_var").intensity, 0.05f, 0.07f);
        Assert.NotEqual(start, Turn("object_x"));
    }

    [Theory]
    [InlineData("skin")]
    [InlineData("eyelid")]
    public void Double_tap_removes_the_part_and_the_eyelashes_go_with_it(string part)
    {
        var lines = Play.Run("visualizador_int", $"frames 30\npress {part}\nup\npress {part}\nup");
        // The two taps must print exactly the part and the eyelashes being hidden, and nothing
        // else.
        Assert.Equal(new[] { "scene visualizador_int", $"active /main_object/object_y/object_x/{part} false",
            "active /main_object/object_y/object_x/eyelashes false" }, lines);
    }

    [Fact]
    public void Skull_turns_on_a_drag_resets_and_opens_the_atlas_with_the_loading_panel()
    {
        Play.Start("visualizador_skull");
        PlayerPrefs.SetString("APP_Language", "English");
        // One diagonal drag turns both object_x and object_y.
        Play.Do("move 640 360\ndown\nmove 900 500 10\nup\nframes 30");
        Assert.NotEqual(start, Turn("object_x"));
        Assert.NotEqual(start, Turn("object_y"));
        Play.Do("button /visualizador_skull_game ResetAPP");
        Assert.Equal(start, Turn("object_x"));
        Assert.Equal(start, Turn("object_y"));
        Play.Do("button /visualizador_skull_game OpenAnatomy");
        // The loading label is read from the GUI calls of the last frame, and the atlas load must
        // be the last printed line.
        Assert.Contains(GUI.drawn, d => d.StartsWith("Label ") && d.EndsWith(" LOADING..."));
        Assert.Equal("scene visualizador", Play.lines[^1]);
        Assert.Null(Play.Find("skull"));
    }

    [Theory]
    [InlineData("visualizador_int", "key Escape")]
    [InlineData("visualizador_int", "button /visualizador_int_game QuitScene")]
    [InlineData("visualizador_skull", "key Escape")]
    [InlineData("visualizador_skull", "button /visualizador_skull_game ExitAPP")]
    public void Escape_and_the_exit_button_go_to_the_menu(string scene, string command)
    {
        Assert.Equal("scene main_ui", Play.Run(scene, command)[^1]);
    }

    [Theory]
    [InlineData("press skin\nup")]
    [InlineData("press skin\nup\nframes 25\npress skin\nup")]
    public void A_single_tap_or_taps_more_than_half_a_second_apart_remove_nothing(string taps)
    {
        // The second case puts 25 frames between the taps, which must count as too far apart. Both
        // cases must print only the scene load.
        Assert.Equal(new[] { "scene visualizador_int" }, Play.Run("visualizador_int", "frames 30\n" + taps));
    }

    [Theory]
    [InlineData(719, 1f)]
    [InlineData(1, 0f)]
    public void Light_bar_stays_within_its_ends(int y, float p)
    {
        // The drag goes to y 719 (top) or y 1 (bottom), so p clamps at 1 or 0 and light_var's
        // intensity follows it.
        Play.Run("visualizador_int", $"move 105 360\ndown\nmove 105 {y} 5\nframes 2");
        Assert.Equal(p, Play.Get<visualizador_int_light_bar>("light_bar").p, 3);
        Assert.Equal(p, Play.Get<Light>("light_var").intensity, 3);
    }
}
