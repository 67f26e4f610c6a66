/*
 * Runs a seven-step closing of the eyelid. The "close" animation is frozen at speed zero, and its
 * normalized time moves forward only through vertical pointer drags while the current suture
 * component reports touching. Each seventh of the clip completes one stage. At the end of a stage
 * the time is clamped to that stage's boundary, the active suture is swapped for the next one, a
 * knot is shown for the finished suture, and the blink highlight moves on. After the seventh
 * stage, state becomes 1 and finished_process is set.
 */
using UnityEngine;

public class entropion_procedure_sutures : MonoBehaviour {

	public GameObject eyelid;
	public GameObject suture1, suture2, suture3, suture4, suture5, suture6, suture7;
	public GameObject suture_knot1, suture_knot2, suture_knot3, suture_knot4, suture_knot5, suture_knot6, suture_knot7;

	public entropion_procedure_suture suture1_sc, suture2_sc, suture3_sc, suture4_sc, suture5_sc, suture6_sc, suture7_sc;
	public blinker suture1_blinker_sc, suture2_blinker_sc, suture3_blinker_sc, suture4_blinker_sc, suture5_blinker_sc, suture6_blinker_sc, suture7_blinker_sc;

	private float state;
	public bool finished_process;

	private int suture;
	private entropion_procedure_suture suture_sc;
	private float d_suture;
	private bool first_touch;
	private float prev_y;

	// Use this for initialization
	void Start () {
		eyelid.GetComponent<Animation>()["move"].enabled = false;
		eyelid.GetComponent<Animation>()["cut1"].enabled = false;
		eyelid.GetComponent<Animation>()["cut2"].enabled = false;
		eyelid.GetComponent<Animation>()["close"].enabled = true;
		eyelid.GetComponent<Animation>()["close"].weight = 1f;
		// Speed zero keeps the clip from playing on its own, so only Suture changes its normalized
		// time.
		eyelid.GetComponent<Animation>()["close"].speed = 0f;
		eyelid.GetComponent<Animation>()["close"].normalizedTime = 0f;
		suture1.SetActive(true);
		state = 0;
		suture = 1;
		suture_sc = suture1_sc;
		// Stage n ends at n/7 of the clip. For example, the third stage ends near 0.4286.
		d_suture = 1f/7f;
		first_touch = true;
		finished_process = false;
		suture1_blinker_sc.StartBlinkAnimation();
	}
	
	// Update is called once per frame
	void Update () {
		if(state == 0 && suture <= 7) {
			Suture();
			// A large drag can overshoot. Clamping to the boundary stops the extra amount from
			// spilling into the next stage, so at most one stage advances per frame.
			if(eyelid.GetComponent<Animation>()["close"].normalizedTime >= d_suture * suture) {
				eyelid.GetComponent<Animation>()["close"].normalizedTime = d_suture * suture;
				suture = suture + 1;
				if(suture == 2) {
					suture_sc = suture2_sc;
					suture1.SetActive(false);
					suture2.SetActive(true);
					suture_knot1.SetActive(true);
					suture1_blinker_sc.StopBlinkAnimation();
					suture2_blinker_sc.StartBlinkAnimation ();
				}
			    if(suture == 3) {
					suture_sc = suture3_sc;
					suture2.SetActive(false);
					suture3.SetActive(true);
					suture_knot2.SetActive(true);
					suture2_blinker_sc.StopBlinkAnimation();
					suture3_blinker_sc.StartBlinkAnimation ();
				}
				if(suture == 4) {
					suture_sc = suture4_sc;
					suture3.SetActive(false);
					suture4.SetActive(true);
					suture_knot3.SetActive(true);
					suture3_blinker_sc.StopBlinkAnimation();
					suture4_blinker_sc.StartBlinkAnimation ();
				}
				if(suture == 5) {
					suture_sc = suture5_sc;
					suture4.SetActive(false);
					suture5.SetActive(true);
					suture_knot4.SetActive(true);
					suture4_blinker_sc.StopBlinkAnimation();
					suture5_blinker_sc.StartBlinkAnimation ();
				}
			    if(suture == 6) {
					suture_sc = suture6_sc;
					suture5.SetActive(false);
					suture6.SetActive(true);
					suture_knot5.SetActive(true);
					suture5_blinker_sc.StopBlinkAnimation();
					suture6_blinker_sc.StartBlinkAnimation ();
				}
				if(suture == 7) {
					suture_sc = suture7_sc;
					suture6.SetActive(false);
					suture7.SetActive(true);
					suture_knot6.SetActive(true);
					suture6_blinker_sc.StopBlinkAnimation();
					suture7_blinker_sc.StartBlinkAnimation ();
				}
				// Once suture reaches 8, the guard in Update fails and Suture is no longer called.
				if(suture == 8) {
					suture7.SetActive(false);
					state = 1;
					suture_knot7.SetActive(true);
					suture7_blinker_sc.StopBlinkAnimation();
					finished_process = true;
				}
			}
		}
	}

	void Suture() {
		if(suture_sc.touching == true) {
			// On the first frame of a touch, only the position is recorded, so a stale prev_y from
			// an earlier drag cannot cause a jump.
			if(first_touch == false) {
				// The absolute value makes dragging up or down both advance the clip. For example,
				// 100 px on a 1000 px tall screen gives 0.1 × 2.5 = 0.25, which is more than one
				// stage of 0.1429 and gets clamped.
				float delta_y = Mathf.Abs((prev_y - Input.mousePosition.y) / Screen.height) * 2.5f;
				eyelid.GetComponent<Animation>()["close"].normalizedTime =  eyelid.GetComponent<Animation>()["close"].normalizedTime + delta_y;
			}
			first_touch = false;
			prev_y = Input.mousePosition.y;
		}
		else
		{
			// Releasing resets the flag, so the next touch starts a fresh delta.
			first_touch = true;
		}
	}
	
}
