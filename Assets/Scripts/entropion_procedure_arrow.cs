/*
 * Pulses the object's material alpha in a loop to draw attention to it. After an initial delay, it
 * fades in at 1.5 alpha per second, holds, fades out at the same rate, rests, and repeats. A
 * five-state enum drives the cycle, and the timer is reset only when a fade starts.
 */
using UnityEngine;

public class entropion_procedure_arrow : MonoBehaviour 
{
    /// <summary>
    /// time_on and time_off are measured from the start of the fade in or fade out, not from when
    /// it ends, because the timer is reset only on entering a fade.
    /// </summary>
    public float time_on = 0.7f;
    public float time_off = 0.7f;
    public float delay;

    private enum State
    {
        Delay,
        Off,
        SwitchingOn,
        On,
        SwitchingOff
    }

    private State state;
    private float timer;

    void Start()
    {
        timer = 0;
        state = State.Delay;

        // The arrow starts fully transparent so nothing shows during the initial delay.
        var c = GetComponent<Renderer>().material.GetColor("_Color");
        c.a = 0.0f;

        GetComponent<Renderer>().material.SetColor("_Color", c);
    }

    void Update()
    {
        timer += Time.deltaTime;

        if (state == State.Delay  && timer > delay)
        {
            state = State.SwitchingOn;
            timer = 0;
        }

        if (state == State.SwitchingOn)
        {
            var c = GetComponent<Renderer>().material.GetColor("_Color");
            // At 1.5 per second a full fade takes about 0.67 s, so with the default 0.7 s the
            // arrow stays fully visible for only about 0.03 s.
            c.a = c.a + Time.deltaTime * 1.5f;

            if (c.a >= 1.0f)
            {
                c.a = 1.0f;
                state = State.On;
            }

            GetComponent<Renderer>().material.SetColor("_Color", c);
        }

        // The timer was not reset on reaching On, so this compares time since the fade in began.
        if (state == State.On  && timer > time_on )
        {
            state = State.SwitchingOff;
            timer = 0;
        }

        if (state == State.SwitchingOff)
        {
            var c = GetComponent<Renderer>().material.GetColor("_Color");
            c.a = c.a - Time.deltaTime * 1.5f;

            if (c.a <= 0.0f)
            {
                c.a = 0.0f;
                state = State.Off;
            }

            GetComponent<Renderer>().material.SetColor("_Color", c);
        }

        if (state == State.Off  && timer > time_off)
        {
            state = State.SwitchingOn;
            timer = 0;
        }
    }
}
