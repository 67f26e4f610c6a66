/*
 * Drives the jaeger plate. In state 0 the user drags it freely until it comes within 1.75 units of
 * pos1, where it snaps, disables the eyelid's own drag and stops the blink. It then slides only
 * along the line from pos1 to pos2, and its progress drives the eyelid "move" animation. Reaching
 * pos2 snaps it, starts a camera tween and, once that ends, sets finished_process.
 * entropion_procedure_game later sets state 4 so that dragging the plate back along the line and
 * past 5 units from pos2 sets the flag again.
 */
using UnityEngine;

public class entropion_procedure_jaeger : MonoBehaviour
{
    public Camera main_camera;
    public animator_go anim_sc;
    public GameObject eyelid;
    public entropion_procedure_eyelid eyelid_sc;
    public blinker eyelid_blinker_sc;
    public bool finished_process;

    private Vector3 screenPoint;
    private Vector3 offset;

    private Vector3 pos1;
    private Vector3 pos2;
    private Vector3 pos3;

    /// <summary>
    /// Public because entropion_procedure_game writes 4 to it to start the removal step.
    /// </summary>
    public float state;

    void Start ()
    {
        pos1 = new Vector3(1.1f,
                           7.98f,
                          -6.16f);

        pos2 = new Vector3(0.97f,
                           4.19f,
                          -5.75f);

        state = 0;

        finished_process = false;
    }

    void Update ()
    {
		if (state == 0)
        {
            float d = Vector3.Distance(transform.position, pos1);

            if (d < 1.75f)
            {
                transform.position = pos1;
                // From here the plate alone controls the eyelid animation, so the eyelid's own
                // drag and spring-back are switched off.
                eyelid_sc.enabled = false;
                eyelid_blinker_sc.StopBlinkAnimation();
                state = 1;
            }
        }

        if (state == 1)
        {
            float d = Vector3.Distance(transform.position, pos2);

            if (d < 0.5f)
            {
                transform.position = pos2;
                anim_sc.MoveGameObject(main_camera.gameObject, new Vector3(-0.5f, -1.8f, -24.6f), 1.0f, 0);
                // State 3 is idle until the game script sets state 4.
                state = 2;
            }
        }

        if (state == 2)
        {
            if (anim_sc.finish)
            {
                finished_process = true;
                state = 3;
            }
        }

        if (state == 4)
        {
            float d = Vector3.Distance(transform.position, pos2);

            // Along the line, the distance from pos2 grows by about 3.81 units per unit of param,
            // so 5 units needs param below about -0.31, meaning pointer y above about 9.16, past
            // pos1.
            if (d > 5.0f)
            {
                finished_process = true;
                state = 5;
            }
        }
    }

    void OnMouseDown()
    {
        screenPoint = main_camera.WorldToScreenPoint(transform.position);
        offset = gameObject.transform.position - main_camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = main_camera.ScreenToWorldPoint(curScreenPoint) + offset;

        if (state == 0)
        {
            transform.position = new Vector3(curPosition.x, curPosition.y, transform.position.z);
        }

        if (state == 1 || state == 4)
        {
            // Positions below pos2.y are ignored, so the plate cannot be dragged past pos2.
            if (curPosition.y > pos2.y)
            {
                float py = curPosition.y;
                // Parameter along the line from pos1 (0) to pos2 (1) taken from height alone: y =
                // 6.085 gives (6.085 - 7.98) / (4.19 - 7.98) = 0.5.
                float param = (py - pos1.y) / (pos2.y - pos1.y);
                // x and z are interpolated with the same parameter, so the plate stays on the
                // straight line between the two points.
                float px = (pos2.x - pos1.x) * param + pos1.x;
                float pz = (pos2.z - pos1.z) * param + pos1.z;

                transform.position = new Vector3(px, py, pz);

                // Maps param 0.2..0.9 onto animation time 0..1: param 0.5 gives (0.5 - 0.2) / 0.7
                // ≈ 0.43.
                float anim_progress = (param - 0.2f) / (0.7f);
                eyelid.GetComponent<Animation>()["move"].normalizedTime = anim_progress;
            }
        }
    }
}
