/*
 * Drives the two scalpel cuts. Start caches the world positions of the cut_path1 and cut_path2
 * markers and prepares the paused "cut1" and "cut2" clips. While cutting, the pointer's x is
 * clamped to the path's x range, y is read off the polyline at that x, and the clip advances to
 * the fraction of the x range covered, never backward. After the first cut, the scalpel tweens to
 * the start of the second path, shows the bottom arrows and waits for a release. The second cut
 * then runs the same way and sets finished_process when its clip reaches the end.
 */
using UnityEngine;

public class entropion_procedure_scalpel : MonoBehaviour 
{
    public Camera main_camera;
    public GameObject eyelid;
    public GameObject arrow_group_top;
    public GameObject arrow_group_bottom;
    public animator_go anim_sc;
    public GameObject[] cut_path1;
    public GameObject[] cut_path2;
    public bool finished_process;

    private Vector3 screenPoint;
    private Vector3 offset;

    /// <summary>
    /// World-space copies of the marker positions; the segment search assumes each path's x values
    /// rise from first to last.
    /// </summary>
    private Vector3[] path1;
    private Vector3[] path2;

    private float state;

    void Start () 
    {
        // Turns off the jaeger-driven "move" clip so it no longer affects the eyelid, then holds
        // both cut clips at time 0 with speed 0 so the drag alone advances them.
        eyelid.GetComponent<Animation>()["move"].enabled = false;
        eyelid.GetComponent<Animation>()["close"].enabled = false;

        eyelid.GetComponent<Animation>()["cut1"].enabled = true;
        eyelid.GetComponent<Animation>()["cut1"].weight = 1f;
        eyelid.GetComponent<Animation>()["cut1"].speed = 0.0f;
        eyelid.GetComponent<Animation>()["cut1"].normalizedTime = 0.0f;

        eyelid.GetComponent<Animation>()["cut2"].enabled = true;
        eyelid.GetComponent<Animation>()["cut2"].weight = 1f;
        eyelid.GetComponent<Animation>()["cut2"].speed = 0.0f;
        eyelid.GetComponent<Animation>()["cut2"].normalizedTime = 0.0f;

        path1 = new Vector3[cut_path1.Length];

        for (int i = 0; i < cut_path1.Length; ++i)
        {
            path1[i] = cut_path1[i].transform.position;
        }

        path2 = new Vector3[cut_path2.Length];

        for (int i = 0; i < cut_path2.Length; ++i)
        {
            path2[i] = cut_path2[i].transform.position;
        }

        state = 0;
        finished_process = false;
    }

    void Update()
    {
        if (state == 1)
        {
            // State 1 lasts one frame, only to start the tween to the second path's first point.
            anim_sc.MoveGameObject(gameObject, path2[0], 0.5f, 0);
            state = 2;
        }

        if (state == 2)
        {
            if (anim_sc.finish)
            {
                arrow_group_bottom.SetActive(true);
                state = 3;
            }
        }

        if (state == 3)
        {
            // Needs a release first, so the drag that finished cut one cannot continue straight
            // into cut two.
            if (!Input.GetMouseButton(0))
            {
                state = 4;
            }
        }
    }

    void OnMouseDown()
    {
        screenPoint = main_camera.WorldToScreenPoint(transform.position);
        // Grab offset so the scalpel keeps its position relative to the pointer instead of jumping
        // to it.
        offset = gameObject.transform.position - main_camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = main_camera.ScreenToWorldPoint(curScreenPoint) + offset;

        if (state == 0)
        {
            // Clamping to both ends keeps the blade on the path even when the pointer leaves its x
            // range.
            if (curPosition.x < path1[0].x)
            {
                curPosition.x = path1[0].x;
            }

            if (curPosition.x > path1[path1.Length - 1].x)
            {
                curPosition.x = path1[path1.Length - 1].x;
            }

            if (curPosition.x >= path1[0].x && curPosition.x <= path1[path1.Length - 1].x)
            {
                int ibegin = 0;
                int iend = 0;

                // Finds the segment that contains x; on a shared point the later segment wins,
                // because the loop keeps the last match.
                for (int i = 0; i < path1.Length - 1; ++i)
                {
                    if (curPosition.x >= path1[i].x && curPosition.x <= path1[i + 1].x)
                    {
                        ibegin = i;
                        iend = i + 1;
                    }
                }

                // Example with path x = 0, 1, 3 and y = 0, 0.5, 0: pointer x = 2 picks segment
                // 1..2 with param 0.5, so y = 0.25.
                float param = (curPosition.x - path1[ibegin].x) / (path1[iend].x - path1[ibegin].x);

                // Progress is measured along the whole x span, so in that example x = 2 gives 2/3
                // of the cut animation.
                float anim_progress = (curPosition.x - path1[0].x) / (path1[path1.Length - 1].x - path1[0].x);

                curPosition.y = path1[ibegin].y + (path1[iend].y - path1[ibegin].y) * param;

                // Only forward progress is kept, so moving back along the line does not undo the
                // cut.
                if (anim_progress > eyelid.GetComponent<Animation>()["cut1"].normalizedTime)
                {
                    eyelid.GetComponent<Animation>()["cut1"].normalizedTime = anim_progress;
                    if (eyelid.GetComponent<Animation>()["cut1"].normalizedTime >= 1.0f)
                    {
                        arrow_group_top.SetActive(false);
                        state = 1;
                    }
                }
            }

            // The blade moves even when the cut does not advance, but z is kept.
            transform.position = new Vector3(curPosition.x, curPosition.y, transform.position.z);
        }

        if (state == 4)
        {
            if (curPosition.x < path2[0].x)
            {
                curPosition.x = path2[0].x;
            }

            if (curPosition.x > path2[path2.Length - 1].x)
            {
                curPosition.x = path2[path2.Length - 1].x;
            }

            if (curPosition.x >= path2[0].x && curPosition.x <= path2[path2.Length - 1].x)
            {
                int ibegin = 0;
                int iend = 0;

                for (int i = 0; i < path2.Length - 1; ++i)
                {
                    if (curPosition.x >= path2[i].x && curPosition.x <= path2[i + 1].x)
                    {
                        ibegin = i;
                        iend = i + 1;
                    }
                }

                float param = (curPosition.x - path2[ibegin].x) / (path2[iend].x - path2[ibegin].x);

                float anim_progress = (curPosition.x - path2[0].x) / (path2[path2.Length - 1].x - path2[0].x);

                curPosition.y = path2[ibegin].y + (path2[iend].y - path2[ibegin].y) * param;

                // As with the first cut, the animation only moves forward.
                if (anim_progress > eyelid.GetComponent<Animation>()["cut2"].normalizedTime)
                {
                    eyelid.GetComponent<Animation>()["cut2"].normalizedTime = anim_progress;
                }

                // Checked on every drag frame of state 4, and the move to state 5 ends all further
                // dragging.
                if (eyelid.GetComponent<Animation>()["cut2"].normalizedTime >= 1.0f)
                {
                    arrow_group_bottom.SetActive(false);
                    finished_process = true;
                    state = 5;
                }
            }

            transform.position = new Vector3(curPosition.x, curPosition.y, transform.position.z);
        }
    }
}
