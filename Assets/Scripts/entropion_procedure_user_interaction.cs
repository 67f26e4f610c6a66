/*
 * Turns single-pointer drags into rotation of two objects found by scene path. Horizontal motion
 * spins object_x about its up axis, and vertical motion shifts object_y's quaternion x component.
 * The drag speed persists and decays each frame, which gives inertia, and the components are
 * clamped to ±0.15.
 */
using UnityEngine;

public class entropion_procedure_user_interaction : MonoBehaviour {

	private int prev_pos_x, prev_pos_y;
	private bool first_click;
	private GameObject object_x, object_y;
	private bool double_touch;
	private float dx, dy;

	// Use this for initialization
	void Start () {
		first_click = true;
		object_x = GameObject.Find("/main_object/object_y/object_x");
		object_y = GameObject.Find("/main_object/object_y");
		double_touch = false;
		dx = 0f;
		dy = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 1) {
			// Once two touches are seen, drags are ignored until button 0 is released, even if one
			// finger lifts first.
			double_touch = true;
		}
		if(Input.GetMouseButton(0) && double_touch == false) {
			int x, y;
			x = (int) Input.mousePosition.x;
			y = (int) Input.mousePosition.y;
			if(first_click == true) {
				first_click = false;
			}
			else {
				// Movement is normalized to the screen size. For example, 50 px on a 1000 px wide
				// screen gives 0.05, which becomes 15 degrees per frame at the rotation below.
				dx = (x - prev_pos_x) / (Screen.width*1.0f);
				dy = (y - prev_pos_y) / (Screen.height*1.0f);
			}
			prev_pos_x = x;
			prev_pos_y = y;
		}
		else {
			first_click = true;
		}
		if(Input.GetMouseButton(0) == false) {
			double_touch = false;
		}
		object_x.transform.Rotate(-object_x.transform.up * dx * 300, Space.World);
		object_y.transform.localRotation = new Quaternion(object_y.transform.localRotation.x + dy*2.5f, object_y.transform.localRotation.y, object_y.transform.localRotation.z, object_y.transform.localRotation.w);

		// The limits compare quaternion components, not angles. For a rotation about one axis,
		// 0.15 is about 17 degrees.
		if(object_x.transform.localRotation.y>0.15f) {
			object_x.transform.localRotation = new Quaternion(object_x.transform.localRotation.x, 0.15f, object_x.transform.localRotation.z, object_x.transform.localRotation.w);
		}
		if(object_x.transform.localRotation.y<-0.15f) {
			object_x.transform.localRotation = new Quaternion(object_x.transform.localRotation.x, -0.15f, object_x.transform.localRotation.z, object_x.transform.localRotation.w);
		}
		if(object_y.transform.localRotation.x>0.15f) {
			object_y.transform.localRotation = new Quaternion(0.15f, object_y.transform.localRotation.y, object_y.transform.localRotation.z, object_y.transform.localRotation.w);
		}
		if(object_y.transform.localRotation.x<-0.15f) {
			object_y.transform.localRotation = new Quaternion(-0.15f, object_y.transform.localRotation.y, object_y.transform.localRotation.z, object_y.transform.localRotation.w);
		}
		// Without input, the speed keeps shrinking, for example 0.05, then 0.045, then 0.0405, so
		// the rotation coasts to a stop.
		dx *= 0.9f;
		dy *= 0.9f;
	}
}
