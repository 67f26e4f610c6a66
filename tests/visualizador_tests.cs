/*
 * Tests the eye atlas: touching parts, the GUI menu redrawn each frame, the info panel, focusing,
 * systems and eyelid mode, and translated names and definitions. Atlas boots through configuration
 * so the language and sound preferences are set as in the game, then loads the atlas. Touch and
 * Pick give input, and Menu reads back the texts of the last frame's GUI calls joined with "|". A
 * test can therefore check the whole menu as one string.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The eye atlas, its parts and its systems menu.
public class visualizador_tests
{
    /// <summary>
    /// O is the prefix of the eye's part paths. X is the transform that drags turn.
    /// </summary>
    const string O = "/main_object/object/", X = "/main_object/object_y/object_x";

    // Booted as the game is (language and sound set), then the atlas.
    static List<string> Atlas(string lang = "en_US.UTF-8") => Play.Run("configuration", "frames 2\nload visualizador\nframes 1", lang);

    /// <summary>
    /// Press and release come with no frame between them.
    /// </summary>
    static void Touch(string path) => Play.Do($"press {path}\nup");

    // A GUI button, then the frames the game takes to answer (the camera turns in 25 when a part is focused or left).
    static void Pick(string label, int frames = 2)
    {
        Play.Click(label);
        Play.Do("frames " + frames);
    }

    // The texts of the GUI menu drawn on the last frame.
    static string Menu() => string.Join("|", GUI.drawn.Select(d => d.Substring(d.IndexOf(") ") + 2)));

    static Color Colour(string path) => Play.Get<Renderer>(path).material.color;

    /// <summary>
    /// eulerAngles gives degrees in 0 to 360, so a small turn to the negative side reads close to
    /// 360, not below 0.
    /// </summary>
    static float Turn(string path) => Play.Find(path).transform.localRotation.eulerAngles.y;

    [Fact]
    public void Touching_a_part_selects_it_and_info_shows_its_definition()
    {
        var lines = Atlas();
        Touch(O + "ojo2:cornea1");
        Play.Do("frames 1");
        // The touched part turns to the highlight colour.
        Assert.Equal(new Color(1, 0.85f, 0.3f, 1), Colour(O + "ojo2:cornea1"));
        Assert.Equal("Cornea|Info|Remove|Transparent|Focus", Menu());
        Pick("Info");
        Assert.Contains("text /canvas/panel_info/panel/title: Cornea", lines);
        Assert.Contains("text /canvas/panel_info/panel/body: Clear, curved front layer of the eye that refracts light.", lines);
        Assert.Contains("active /canvas/panel_info/panel true", lines);
        // Opening the info panel puts the part back to white.
        Assert.Equal(new Color(1, 1, 1, 1), Colour(O + "ojo2:cornea1"));
        Play.Do("button /canvas/panel_info Close");
        // GetRange(Count - 3, 2) takes the two lines before the last one. Closing must hide the
        // panel and then show the menu scroll.
        Assert.Equal(new[] { "active /canvas/panel_info/panel false", "active /menu_scroll_m true" }, lines.GetRange(lines.Count - 3, 2));
        Assert.Equal("Eyelid|Anterior Segment|Adnexa|Posterior Segment|Optic Nerve", Menu());
    }

    [Fact]
    public void A_part_laid_out_after_the_iris_is_the_part_its_menu_names()
    {
        Play.Run("configuration", "frames 2");
        System.Action build = Engine.scenes["visualizador"];
        // Engine.scenes maps a scene name to its build action. Wrapping it lets the test re-set
        // the cornea's parent to /object after the usual build, and the menu must still name the
        // cornea.
        Engine.scenes["visualizador"] = () => { build(); GameObject.Find("/object/ojo2:cornea1").transform.parent = GameObject.Find("/object").transform; };
        Play.Do("load visualizador\nframes 1");
        Touch(O + "ojo2:cornea1");
        Play.Do("frames 1");
        Assert.Equal("Cornea|Info|Remove|Transparent|Focus", Menu());
    }

    [Fact]
    public void Remove_and_transparent_change_the_part_drag_turns_and_ResetAll_puts_all_back()
    {
        var lines = Atlas();
        Touch(O + "ojo2:retina1");
        Pick("Remove");
        Assert.Contains("active /main_object/object/ojo2:retina1 false", lines);
        Touch(O + "ojo2:cornea1");
        Pick("Transparent");
        Touch(O + "ojo2:conjuntiva1");
        Pick("Transparent");
        Assert.Equal(1f, Colour(O + "ojo2:cornea1").a);
        // Only the part made transparent last stays at alpha 0.3, and the cornea reads 1 again.
        Assert.Equal(0.3f, Colour(O + "ojo2:conjuntiva1").a);
        Play.Do("move 300 300\ndown\nmove 500 300 10\nup\nframes 5");
        // A 200-pixel drag to the right reads between 270 and 330 degrees, a turn to the negative
        // side.
        Assert.InRange(Turn(X), 270f, 330f);
        Play.Do("button /visualizador_game ResetAll");
        Assert.Contains("active /main_object/object/ojo2:retina1 true", lines);
        Assert.Equal(1f, Colour(O + "ojo2:conjuntiva1").a);
        // ResetAll must show the removed part again, restore opacity and zero the turn.
        Assert.Equal(0f, Turn(X));
    }

    [Fact]
    public void Focus_shows_the_part_alone_until_back_or_Escape_and_Escape_then_leaves()
    {
        var lines = Atlas();
        Touch(O + "ojo2:cristalino1");
        // Focus takes 25 frames, after which the camera faces 90 degrees.
        Pick("Focus", 25);
        Assert.Equal(90f, Turn("/main_camera"), 2);
        Touch("/focused_object/lens(Clone)");
        Play.Do("frames 1");
        // The focused copy gets a shorter menu, with Back instead of Remove, Transparent and
        // Focus.
        Assert.Equal("Lens|Info|Back", Menu());
        Play.Do("move 300 300\ndown\nmove 500 300 10\nup");
        Assert.NotEqual(0f, Turn("/focused_object"));
        // While focused, drags turn the copy and leave the model still.
        Assert.Equal(0f, Turn(X));
        Pick("Back", 25);
        Assert.Null(Play.Find("/focused_object/lens(Clone)"));
        Assert.Equal(0f, Turn("/focused_object"));
        Assert.StartsWith("Eyelid|", Menu());

        Touch(O + "iris_anim/ojo2:iris1");
        Pick("Focus", 25);
        Assert.NotNull(Play.Find("/focused_object/iris(Clone)"));
        // The first Escape only leaves focus, and a second Escape then goes to the menu scene.
        Play.Do("key Escape\nframes 25");
        Assert.Null(Play.Find("/focused_object/iris(Clone)"));
        Assert.DoesNotContain("scene main_ui", lines);
        Play.Do("key Escape");
        Assert.Equal("scene main_ui", lines[^1]);
    }

    [Fact]
    public void A_system_shows_its_parts_a_single_part_system_is_focused_and_a_part_chosen_is_selected()
    {
        Atlas();
        var game = Play.Get<visualizador_game>("/visualizador_game");
        // A system with a single part goes straight to focus on a copy of it.
        Pick("Optic Nerve", 25);
        Assert.True(Play.Find("/focused_object/ojo2:nervio1(Clone)").active);
        Assert.Equal(visualizador_game_options.Focused, game.game_mode);
        Play.Do("key Escape\nframes 25");
        Pick("Posterior Segment");
        // Picking a system leaves only its objects tagged Object active, in this order.
        Assert.Equal(new[] { "pSphere1", "ojo2:retina1" }, Engine.All().Where(g => g.tag == "Object" && g.active).Select(g => g.name));
        Pick("Retina");
        Assert.Equal("Retina|Info|Remove|Transparent|Focus", Menu());
        Assert.Equal(new Color(1, 0.85f, 0.3f, 1), Colour(O + "ojo2:retina1"));
    }

    [Fact]
    public void System_0_turns_eyelid_mode_on_and_another_system_turns_it_off()
    {
        // The atlas runs in Spanish here, so every pick uses the Spanish labels.
        var lines = Atlas("es_ES.UTF-8");
        var camera = Play.Get<Camera>("/main_camera");
        int mask = camera.cullingMask;
        Pick("Párpado");
        // The mask keeps bits 10 and 0, and the check requires bit 10 on and bit 0 off.
        Assert.Equal(1 << 10, camera.cullingMask & (1 << 10 | 1));
        Assert.Equal("Eyelid", Play.Get<visualization_mode>("/visualization_mode").v_mode);
        Play.Do("move 300 300\ndown\nmove 1200 300 10\nup\nframes 5");
        // A 900-pixel drag ends at 353 degrees, only 7 from the start, so eyelid mode turns the
        // model far less.
        Assert.Equal(353f, Turn(X), 2);
        Touch("/main_object/eyelid_complete/orbicularis");
        Play.Do("frames 1");
        // Eyelid parts get no Focus entry.
        Assert.Equal("Músculo Orbicular|Información|Quitar|Transparencia", Menu());
        Pick("Quitar");
        Assert.Contains("active /main_object/eyelid_complete/orbicularis false", lines);
        Pick("Segmento Anterior");
        // Leaving eyelid mode restores the camera's original mask, the Full mode and the zero
        // turn. Anterior Segment also hides the retina.
        Assert.Equal(mask, camera.cullingMask);
        Assert.Equal("Full", Play.Get<visualization_mode>("/visualization_mode").v_mode);
        Assert.Equal(0f, Turn(X));
        Assert.Contains("active /main_object/object/ojo2:retina1 false", lines);
    }

    [Theory]
    [InlineData("iris_anim/ojo2:iris1", "Segmento Anterior", true)]
    [InlineData("ojo2:pestanas1", "Anexos", true)]
    [InlineData("ojo2:pestanas1", "Segmento Posterior", false)]
    [InlineData("polySurface7", "Segmento Posterior", false)]
    [InlineData("ojo2:nervio1", "Nervio Óptico", false)]
    public void A_part_belongs_to_the_systems_that_list_its_name(string part, string system, bool belongs)
    {
        Atlas();
        Assert.Equal(belongs, Play.Get<object_info>(O + part).BelongsToSystem(system));
    }

    [Theory]
    [InlineData("", O + "polySurface7", "Remove|Transparent")]
    [InlineData("", O + "limbo:polySurface1", "Corneoscleral Limbus|Info|Remove|Transparent")]
    [InlineData("Posterior Segment", "Sclera", "Sclera|Info|Remove|Transparent")]
    [InlineData("Eyelid", "/main_object/eyelid_complete/tarsal_glands", "Tarsal Glands|Info|Remove|Transparent")]
    public void Parts_with_no_name_the_sclera_the_limbus_and_the_eyelid_have_reduced_menus(string system, string part, string menu)
    {
        Atlas();
        // A system is picked first when one is given. A part given as a path is touched, and
        // otherwise it is clicked as a menu entry.
        if (system != "") Pick(system);
        if (part.StartsWith("/")) Touch(part);
        else Play.Click(part);
        Play.Do("frames 2");
        Assert.Equal(menu, Menu());
    }

    [Theory]
    [InlineData("English", "Limbo Esclerocorneal", "Corneoscleral Limbus", "Junction between the cornea and the sclera.")]
    [InlineData("Spanish", "Limbo Esclerocorneal", "Limbo Esclerocorneal", "Zona de unión entre la córnea y la esclerótica.")]
    [InlineData("English", "Músculo Orbicular", "Orbicularis Muscle", "Muscle around the eye that closes the eyelids.")]
    [InlineData("Spanish", "Músculo Orbicular", "Músculo Orbicular", "Músculo que rodea el ojo y cierra los párpados.")]
    [InlineData("English", "Aislar", "Focus", "")]
    [InlineData("English", "Ojo", "Ojo", "")]
    [InlineData("Spanish", "Ojo", "Ojo", "")]
    public void Names_and_definitions_are_in_the_chosen_language(string language, string name, string translated, string definition)
    {
        Play.Start("visualizador");
        PlayerPrefs.SetString("APP_Language", language);
        // Names are stored as Spanish keys, translated into English when English is chosen and
        // returned unchanged in Spanish. A name with no entry, such as "Ojo", comes back as given.
        Assert.Equal(translated, Play.Get<languages>("/visualizador_game").Translate(name));
        // Definitions follow the chosen language, and a name without a definition gives an empty
        // string.
        Assert.Equal(definition, definitions.Definition(name));
    }
}
