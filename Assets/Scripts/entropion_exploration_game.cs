/*
 * Runs the entropion exploration scene. Start forces landscape, starts the eyelid blink hint and
 * opens the entropion tutorial message. Update waits for that message to close, then loads the
 * exploration message, which opens only when the "APP_Help" preference is "On". Blinking stops
 * once the eyelid's "move" animation passes 75% of its length. Escape or APP_Exit returns to
 * "main_ui", and APP_Reset reloads the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class entropion_exploration_game : MonoBehaviour 
{
    public GameObject eyelid;
    public blinker blinker_sc;
    public info_canvas info_canvas_sc;
    public panel_loading_c panel_loading_sc;

    private float state;

    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        state = 0;
        blinker_sc.StartBlinkAnimation();

        info_canvas_sc.SetMsg("TUTORIAL_ENTROPION", languages_c.Translate("TUTORIAL_ENTROPION"));
        info_canvas_sc.Open();
    }

    void Update() 
    {
        // State 0 lasts until the first message is closed; state 1 then runs with no further
        // steps, so the second message is set up only once.
        if (state == 0)
        {
            if (!info_canvas_sc.open)
            {
                info_canvas_sc.SetMsg("entropion_exploration", languages_c.Translate("entropion_exploration"));
                ShowMsg();
                state = 1;
            }
        }

        // The "move" time is driven by entropion_procedure_eyelid while the user drags, so this
        // stops the hint once the drag gets past three quarters.
        if (eyelid.GetComponent<Animation>()["move"].normalizedTime > 0.75f)
        {
            blinker_sc.StopBlinkAnimation();
        }

        if ( Input.GetKeyUp(KeyCode.Escape))
        {
            SceneManager.LoadScene("main_ui");
        }
    }

    public void APP_Reset()
    {
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    public void APP_Exit()
    {
        SceneManager.LoadScene("main_ui");
    }

    public void OpenSurgery()
    {
        panel_loading_sc.show = true;

        SceneManager.LoadScene("entropion_procedure");
    }

    private void ShowMsg()
    {
        string help = PlayerPrefs.GetString("APP_Help");

        if (help == "On")
        {
            info_canvas_sc.Open();
        }
    }
}
