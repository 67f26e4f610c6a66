/*
 * Tests the boot, the splash timing, languages_c.Translate and the sound switch. The boot is
 * checked through its printed lines or through PlayerPrefs after its first frames. The translation
 * tests change APP_Language between calls after Play.Start, so Translate must read the language on
 * every call.
 */
using UnityEngine;
using Xunit;

// The boot, the splash screen, and the texts and sounds in two languages.
public class start_tests
{
    [Fact]
    public void Boot_sets_the_preferences_then_loads_the_splash_screen()
    {
        var lines = Play.Run("configuration", "frames 2");
        // The first ten lines are checked in order: the scene, each preference the boot stores,
        // and then the splash scene load.
        Assert.Equal(new[] { "scene configuration", "pref APP_Language = English", "pref APP_Help = On", "pref APP_Sound = On",
            "pref 3DI = 4153", "pref APP_Platform = Android", "pref DeveloperStore = market://search?q=pub:Example Surgical Training Centre",
            "pref APP_Version = 1.0", "pref APP_Menu_Level = 0", "scene splashscreen" }, lines.GetRange(0, 10));
    }

    [Fact]
    public void Boot_in_Spanish_keeps_help_and_sound_off()
    {
        // LANG es_ES must give Spanish. Help and sound are stored as Off before the first frame,
        // and the boot must keep them rather than reset them.
        Play.Start("configuration", "es_ES.UTF-8");
        PlayerPrefs.SetString("APP_Help", "Off");
        PlayerPrefs.SetString("APP_Sound", "Off");
        Play.Do("frames 1");
        Assert.Equal("Spanish", PlayerPrefs.GetString("APP_Language"));
        Assert.Equal("Off", PlayerPrefs.GetString("APP_Help"));
        Assert.Equal("Off", PlayerPrefs.GetString("APP_Sound"));
    }

    [Fact]
    public void Splash_fades_in_holds_fades_out_then_loads_the_menu()
    {
        // After 20 frames the image is partly faded in, at 120 it is fully opaque, and at 215 it
        // is fading out with no menu loaded yet. The menu must be the last line by frame 235.
        Play.Run("splashscreen", "frames 20");
        float a = Play.Get<UnityEngine.UI.Image>("/canvas/image").color.a;
        Assert.InRange(a, 0.3f, 0.9f);
        Play.Do("frames 100");
        Assert.Equal(1f, Play.Get<UnityEngine.UI.Image>("/canvas/image").color.a);
        Play.Do("frames 95");
        Assert.InRange(Play.Get<UnityEngine.UI.Image>("/canvas/image").color.a, 0.01f, 0.99f);
        Assert.DoesNotContain("scene main_ui", Play.lines);
        Play.Do("frames 20");
        Assert.Equal("scene main_ui", Play.lines[^1]);
    }

    [Theory]
    [InlineData("English", "TUTORIAL_ENTROPION", "TUTORIAL HOTZ-CELSUS TECHNIQUE")]
    [InlineData("Spanish", "TUTORIAL_ENTROPION", "TUTORIAL TÉCNICA HOTZ-CELSUS")]
    [InlineData("Spanish", "tutorial_finish", "¡FELICIDADES! Ha terminado con éxito el tutorial.")]
    [InlineData("English", "unknown", "")]
    public void Tutorial_texts_are_in_the_chosen_language(string language, string id, string text)
    {
        Play.Start("main_ui");
        PlayerPrefs.SetString("APP_Language", language);
        Assert.Equal(text, languages_c.Translate(id));
    }

    [Fact]
    public void Every_tutorial_text_has_both_languages()
    {
        Play.Start("main_ui");
        foreach (string id in new[] { "TUTORIAL_ENTROPION", "entropion_exploration", "entropion_jaeger", "entropion_scalpel", "entropion_forceps",
                     "entropion_suture", "entropion_jaeger2", "tutorial_finish", "LOADING", "market", "market_info" })
        {
            PlayerPrefs.SetString("APP_Language", "Spanish");
            string es = languages_c.Translate(id);
            PlayerPrefs.SetString("APP_Language", "English");
            // Each id needs non-empty English text that differs from its Spanish text, so a text
            // missing in one language fails the test.
            Assert.NotEqual("", languages_c.Translate(id));
            Assert.NotEqual(es, languages_c.Translate(id));
        }
    }

    [Fact]
    public void A_sound_plays_only_when_sound_is_on()
    {
        var lines = Play.Start("main_ui");
        PlayerPrefs.SetString("APP_Sound", "On");
        sounds.Play("click");
        PlayerPrefs.SetString("APP_Sound", "Off");
        sounds.Play("click");
        // Only the call made while sound is On may print a line.
        Assert.Equal(1, lines.FindAll(l => l == "sound click").Count);
    }
}
