/*
 * Lets the user pull the eyelid by dragging on it: downward pointer motion scrubs the paused
 * "move" animation forward. The position is clamped to 0..1, and eyelid_placed is set the first
 * time it reaches the end. When the button is released, the animation rewinds on its own. The
 * public touching flag tells other scripts, such as the exploration orbit control, that the eyelid
 * is being dragged.
 */
using UnityEngine;

public class entropion_procedure_eyelid : MonoBehaviour 
{
    public GameObject eyelid;
    public bool eyelid_placed;

    public bool touching;
    private float prev_y;
    private bool first_touch;

    void Start () 
	{
        // Only "move" is active here; the cut and close clips are switched on later by the scalpel
        // script.
        eyelid.GetComponent<Animation>()["cut1"].enabled = false;
        eyelid.GetComponent<Animation>()["cut2"].enabled = false;
        eyelid.GetComponent<Animation>()["close"].enabled = false;

        eyelid.GetComponent<Animation>()["move"].enabled = true;
        eyelid.GetComponent<Animation>()["move"].weight = 1f;
        eyelid.GetComponent<Animation>()["move"].speed = 0.0f;
        eyelid.GetComponent<Animation>()["move"].normalizedTime = 0.0f;

        touching = false;
        first_touch = true;

        eyelid_placed = false;
    }

    void Update()
    {
        if (touching)
        {
            if (!first_touch)
            {
                // Moving down the screen gives a positive dy, as a fraction of screen height, so
                // pulling downward opens the eyelid.
                float dy = (prev_y - Input.mousePosition.y) / Screen.height;

                // Scaled by deltaTime × 600: at 60 fps (deltaTime ≈ 0.0167), a frame moving 0.01
                // of screen height adds 0.1 to the animation time.
                eyelid.GetComponent<Animation>()["move"].normalizedTime += Time.deltaTime * dy * 600;

                if (eyelid.GetComponent<Animation>()["move"].normalizedTime > 1.0f)
                {
                    eyelid.GetComponent<Animation>()["move"].normalizedTime = 1.0f;
                    // eyelid_placed is never cleared in this script, so it records that the end
                    // was reached at least once.
                    eyelid_placed = true;
                }

                if (eyelid.GetComponent<Animation>()["move"].normalizedTime < 0.0f)
                {
                    eyelid.GetComponent<Animation>()["move"].normalizedTime = 0.0f;
                }
            }

            // Updated on every touching frame, including the first, so the first frame only
            // records a baseline and applies no jump.
            prev_y = Input.mousePosition.y;
            first_touch = false;
        }

        if (!Input.GetMouseButton(0))
        {
            first_touch = true;
            touching = false;

            // When released, the eyelid springs back at 5 normalized units per second, so a fully
            // pulled eyelid closes in 0.2 s.
            eyelid.GetComponent<Animation>()["move"].normalizedTime -= Time.deltaTime * 5;

            if (eyelid.GetComponent<Animation>()["move"].normalizedTime < 0.0f)
            {
                eyelid.GetComponent<Animation>()["move"].normalizedTime = 0.0f;
            }
        }
    }

    void OnMouseDown()
    {
        touching = true;
    }
}
