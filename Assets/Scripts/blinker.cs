/*
 * Pulses the renderer's material colour between its original value and a copy with alpha 0.3, and
 * restores the original colour on both start and stop.
 */
using UnityEngine;

public class blinker : MonoBehaviour {
    Color color_or;
    Color color_target;
    float dir;
    float p;
    bool animating;

    void Awake()
    {
        color_or = GetComponent<Renderer>().material.GetColor("_Color");
        color_target = new Color(color_or.r, color_or.g, color_or.b, 0.3f);
        animating = false;
        dir = 1f;
        p = 0;
    }
	// Update is called once per frame
	void Update () {
        if (animating)
        {
            // p rises from 0 to 1 at one unit per second, then falls to -0.5 before it rises
            // again. Mathf.Lerp clamps values below 0, so the colour stays at the original during
            // that stretch and leaves a pause between pulses.
            p += Time.deltaTime * dir;
            Color c = GetComponent<Renderer>().material.GetColor("_Color");
            c.r = Mathf.Lerp(color_or.r, color_target.r, p);
            c.g = Mathf.Lerp(color_or.g, color_target.g, p);
            c.b = Mathf.Lerp(color_or.b, color_target.b, p);
            c.a = Mathf.Lerp(color_or.a, color_target.a, p);

            if (p >= 1)
            {
                dir = -1f;
            }
            if (p <= -0.5f)
            {
                dir = 1f;
            }
            GetComponent<Renderer>().material.SetColor("_Color", c);
        }
	}

    public void StartBlinkAnimation()
    {
        GetComponent<Renderer>().material.SetColor("_Color", color_or);
        dir = 1f;
        p = 0;
        animating = true;
    }
    public void StopBlinkAnimation()
    {
        GetComponent<Renderer>().material.SetColor("_Color", color_or);
        dir = 1f;
        p = 0;
        animating = false;
    }
}
