/*
 * Drives the dissection forceps step as a click-and-drag state machine. In state 0 the user drags
 * the forceps until it comes within 1 unit of the grasp point, where it snaps in place and takes
 * the wound skin as a child. After the button is released, the next click closes the jaws over
 * about a third of a second and enables the collider. The user then drags the forceps, now
 * carrying the skin, away, and finished_process is set once it is more than 3.5 units from the
 * grasp point.
 */
using UnityEngine;

public class entropion_procedure_disection_forceps : MonoBehaviour
{
    public Camera main_camera;
    public GameObject wound_skin;
    public GameObject forceps;
    public bool finished_process;

    private Vector3 screenPoint;
    private Vector3 offset;

    private float state;
    private Vector3 pos1;

	void Start ()
    {
        state = 0;

        // Speed 0 freezes the clip so Update can scrub the jaws by setting normalizedTime
        // directly.
        forceps.GetComponent<Animation>()["close"].enabled = true;
        forceps.GetComponent<Animation>()["close"].weight = 1f;
        forceps.GetComponent<Animation>()["close"].speed = 0.0f;
        forceps.GetComponent<Animation>()["close"].normalizedTime = 0.0f;

        // Fixed world-space grasp point that the forceps snaps to and that the final pull distance
        // is measured from.
        pos1 = new Vector3(0.16f,
                           -2.75f,
                           -7.4f);

        finished_process = false;
    }

    void Update()
    {
        if (state == 0)
        {
            float d = Vector3.Distance(transform.position, pos1);

            if (d < 1.0f)
            {
                transform.position = pos1;
                state = 1;

                // Reparenting makes the wound skin follow every later forceps movement.
                wound_skin.transform.parent = gameObject.transform;
            }
        }

        if (state == 1)
        {
            // Requires a release after the snap, so the same press that placed the forceps cannot
            // also close it.
            if (!Input.GetMouseButton(0))
            {
                state = 2;
            }
        }

        if (state == 3)
        {
            // Adding 3 × deltaTime to normalizedTime closes the jaws in about 1/3 s, whatever the
            // clip's own length.
            forceps.GetComponent<Animation>()["close"].normalizedTime += Time.deltaTime * 3;

            if (forceps.GetComponent<Animation>()["close"].normalizedTime >= 1.0f)
            {
                forceps.GetComponent<Animation>()["close"].normalizedTime = 1;
                GetComponent<BoxCollider>().enabled = true;
                state = 4;
            }
        }

        if (state == 4)
        {
            float d = Vector3.Distance(transform.position, pos1);

            if (d > 3.5f)
            {
                // The flag stays set; entropion_procedure_game reads it to advance.
                finished_process = true;
            }
        }
    }

    void OnMouseDown()
    {
        screenPoint = main_camera.WorldToScreenPoint(transform.position);
        // The offset between the object and the pointer's world point keeps the grab point fixed
        // under the pointer instead of snapping the centre to it.
        offset = gameObject.transform.position - main_camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        if (state == 2)
        {
            state = 3;
        }
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = main_camera.ScreenToWorldPoint(curScreenPoint) + offset;

        if (state == 0 || state == 4)
        {
            // Only x and y follow the pointer; z is kept so the forceps stays at its depth.
            // Dragging is ignored while it is snapped or closing.
            transform.position = new Vector3(curPosition.x, curPosition.y, transform.position.z);
        }
    }
}
