/*
 * Sequences the entropion procedure as a single state machine polled each frame. Each step either
 * starts a tween through animator_go and waits for its finish flag, or waits for a tool script's
 * finished_process flag. It then swaps which colliders and objects are active and shows the next
 * help message. The order runs jaeger plate placement, two scalpel cuts, forceps dissection,
 * jaeger removal, then sutures, a camera pull-back and the final message. State 8.1 is an extra
 * step between 8 and 9 that waits for the jaeger to be pulled away.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class entropion_procedure_game : MonoBehaviour 
{
    public Camera main_camera;
    public animator_go anim_sc;
    public GameObject eyelid;
    public GameObject jaeger;
    public GameObject scalpel;
    public GameObject wound_skin_r;
    public GameObject wound_skin;
    public GameObject forceps;
    public GameObject sutures;
    public GameObject arrow_group_top;
    public entropion_procedure_user_interaction user_interaction;
    public entropion_procedure_eyelid eyelid_sc;
    public entropion_procedure_jaeger jaeger_sc;
    public entropion_procedure_scalpel scalpel_sc;
    public entropion_procedure_disection_forceps forceps_sc;
    public entropion_procedure_sutures sutures_sc;
    public info_canvas info_canvas_sc;
    public blinker eyelid_blinker_sc;

    private float state;

    void Start() 
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        state = 0;

        info_canvas_sc.SetMsg("entropion_jaeger", languages_c.Translate("entropion_jaeger"));
        ShowMsg();
    }

    void Update() 
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            SceneManager.LoadScene("main_ui");
        }

        if (state == 0)
        {
            // State 0 lasts one frame: it starts the jaeger slide-in tween, and state 1 waits for
            // it to finish.
            anim_sc.MoveGameObject(jaeger, new Vector3(-8.81f, 0.36f, -7.65f), 0.5f, 0);
            state = 1;
        }

        if (state == 1)
        {
            if (anim_sc.finish)
            {
                eyelid_blinker_sc.StartBlinkAnimation();
                // Colliders stay off until the jaeger has arrived, so neither the eyelid nor the
                // plate can be clicked mid-tween.
                eyelid.GetComponent<BoxCollider>().enabled = true;
                jaeger.GetComponent<BoxCollider>().enabled = true;
                state = 2;
            }
        }

        if (state == 2)
        {
            if (jaeger_sc.finished_process)
            {
                eyelid_blinker_sc.StopBlinkAnimation();

                eyelid.GetComponent<BoxCollider>().enabled = false;
                jaeger.GetComponent<BoxCollider>().enabled = false;
                scalpel.SetActive(true);
                // The scalpel is made active before its tween so that it is visible while it
                // slides in.
                anim_sc.MoveGameObject(scalpel, new Vector3(-1.672f, -2.294f, -6.213f), 0.5f, 0);

                info_canvas_sc.SetMsg("entropion_scalpel", languages_c.Translate("entropion_scalpel"));
                ShowMsg();
                state = 3;
            }

            // Pulling the eyelid fully open removes the blink hint even before the jaeger is
            // placed.
            if (eyelid_sc.eyelid_placed)
            {
                eyelid_blinker_sc.StopBlinkAnimation();
            }
        }

        if (state == 3)
        {
            if (anim_sc.finish)
            {
                // Top arrows and the scalpel collider are enabled only after the scalpel arrives;
                // the scalpel script hides these arrows itself when the first cut is done.
                arrow_group_top.SetActive(true);
                scalpel.GetComponent<BoxCollider>().enabled = true;
                state = 4;
            }
        }

        if (state == 4)
        {
            if (scalpel_sc.finished_process)
            {
                // Swaps the uncut skin for the cut skin that the forceps step later grabs.
                wound_skin_r.SetActive(false);
                wound_skin.SetActive(true);
                scalpel.GetComponent<BoxCollider>().enabled = false;
                // Slides the scalpel off to the side; state 5 deactivates it once that tween ends.
                anim_sc.MoveGameObject(scalpel, new Vector3(16, -2.5f, -6.3f), 0.5f, 0);

                info_canvas_sc.SetMsg("entropion_forceps", languages_c.Translate("entropion_forceps"));
                ShowMsg();

                state = 5;
            }
        }

        if (state == 5)
        {
            if (anim_sc.finish)
            {
                scalpel.SetActive(false);
                anim_sc.MoveGameObject(forceps, new Vector3(-4.58f, 2.11f, -7.4f), 0.5f, 0);
                state = 6;
            }
        }

        if (state == 6)
        {
            if (anim_sc.finish)
            {
                // The rotate tween is passed a non-zero last argument of 0.5, unlike the move
                // calls.
                anim_sc.RotateGameObject(forceps, new Vector3(-7.459f, 289.016f, 73.022f), 0.5f, 0.5f);
                state = 7;
            }
        }

        if (state == 7)
        {
            if (anim_sc.finish)
            {
                forceps.GetComponent<BoxCollider>().enabled = true;
                state = 8;
            }
        }

        if (state == 8)
        {
            if (forceps_sc.finished_process)
            {
                forceps.GetComponent<BoxCollider>().enabled = false;
                // Pushes the forceps back to z = -30, keeping its x and y.
                anim_sc.MoveGameObject(forceps, new Vector3(forceps.transform.position.x, forceps.transform.position.y, -30), 0.5f, 0);
                jaeger.GetComponent<BoxCollider>().enabled = true;
                // Putting the jaeger into its state 4 and clearing its flag re-arms it so it
                // reports again when the user drags it away from the eyelid.
                jaeger_sc.state = 4;
                jaeger_sc.finished_process = false;

                info_canvas_sc.SetMsg("entropion_jaeger2", languages_c.Translate("entropion_jaeger2"));
                ShowMsg();
                state = 8.1f;
            }
        }

        // Comparing with 8.1f works because state is assigned that same float literal.
        if (state == 8.1f)
        {
            if (jaeger_sc.finished_process)
            {
                anim_sc.MoveGameObject(jaeger, new Vector3(0.3f, 21, -9.3f), 0.5f, 0);
                state = 9;
            }
        }

        if (state == 9)
        {
            if (anim_sc.finish)
            {
                jaeger.SetActive(false);
                info_canvas_sc.SetMsg("entropion_suture", languages_c.Translate("entropion_suture"));
                ShowMsg();
                forceps.SetActive(false);
                // The sutures appear only after the jaeger has left, and sutures_sc then drives
                // the last interactive step.
                sutures.SetActive(true);
                state = 10;
            }
        }

        if (state == 10)
        {
            if (sutures_sc.finished_process)
            {
                anim_sc.MoveGameObject(main_camera.gameObject, new Vector3(0, 0.66f, -36.14f), 1, 0);
                state = 11;
            }
        }

        if (state == 11)
        {
            if (anim_sc.finish)
            {
                // Turns on the orbit control for free viewing after the procedure; state 12 has no
                // handler, so the machine stops here.
                user_interaction.enabled = true;

                info_canvas_sc.SetMsg("tutorial_finish", languages_c.Translate("tutorial_finish"));
                info_canvas_sc.Open();

                state = 12;
            }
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

    /// <summary>
    /// The "APP_Help" preference decides if each step's message opens on its own; the final message
    /// at state 11 always opens.
    /// </summary>
    void ShowMsg()
    {
        string help = PlayerPrefs.GetString("APP_Help");

        if (help == "On")
        {
            info_canvas_sc.Open();
        }
    }
}
