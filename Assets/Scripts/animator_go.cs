/*
 * Tweens one GameObject at a time, either moving its position or rotating its Euler angles over a
 * set duration after an optional delay. A caller starts a tween with MoveGameObject or
 * RotateGameObject, which record the current transform as the start value. Update then waits out
 * the delay and interpolates every frame, and callers poll the public finish flag to learn when
 * the tween has ended. All tween state is shared in one set of fields, so starting a new tween
 * replaces the one in progress.
 */
using UnityEngine;

public class animator_go : MonoBehaviour {
    public bool finish;
    GameObject go;
    Vector3 pos_from;
    Vector3 pos_to;
    Vector3 rot_from;
    Vector3 rot_to;
    float anim_time;
    float timer;
    float delay;
    float delay_t;

    bool delay_b;
    bool animating;
    int mode;

	// Use this for initialization
	void Start () {
        finish = false;
        animating = false;
	}

    void Update()
    {
        if (animating)
        {
            if (delay_b)
            {
                delay_t += Time.deltaTime;
                if (delay_t >= delay)
                {
                    // The start time is taken only once the delay has run out, so the
                    // interpolation fraction starts at zero when motion begins.
                    timer = Time.time;
                    delay_b = false;
                }
            }
            if (!delay_b)
            {
                if (mode == 0)
                {
                    MoveGameObject_();
                }
                if (mode == 1)
                {
                    RotateGameObject_();
                }
            }
        }
    }
	
	void MoveGameObject_()
    {
        // For example, anim_time 2 with 1 s elapsed gives 0.5. Vector3.Lerp clamps fractions above
        // 1, so the last frame lands exactly on pos_to.
        float fracComplete = (Time.time - timer) / anim_time;
        go.transform.position=Vector3.Lerp(pos_from, pos_to, fracComplete);
        if (fracComplete >= 1.0f)
        {
            finish = true;
            animating = false;
        }
    }
    void RotateGameObject_()
    {
        float fracComplete = (Time.time - timer) / anim_time;
        go.transform.rotation = Quaternion.Euler(Vector3.Lerp(rot_from, rot_to, fracComplete));
        if (fracComplete >= 1.0f)
        {
            finish = true;
            animating = false;
        }
    }
    public void MoveGameObject(GameObject go_, Vector3 pos_to_, float anim_time_, float delay_)
    {
        finish = false;
        go = go_;
        pos_from = go_.transform.position;
        pos_to = pos_to_;
        anim_time = anim_time_;
        delay = delay_;
        delay_t = 0;
        delay_b = true;
        mode = 0;
        animating = true;
    }
    public void RotateGameObject(GameObject go_, Vector3 rot_to_, float anim_time_, float delay_)
    {
        finish = false;
        go = go_;
        rot_from = go_.transform.rotation.eulerAngles;
        rot_to = rot_to_;
        anim_time = anim_time_;
        delay = delay_;
        delay_t = 0;
        delay_b = true;
        mode = 1;
        animating = true;
    }
}
