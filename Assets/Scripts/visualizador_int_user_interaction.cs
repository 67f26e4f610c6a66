/*
 * Turns a two-level object by mouse or single-finger drag. Horizontal drag spins object_x about
 * its up axis. Vertical drag tilts object_y through its quaternion x, limited to ±0.7. Per-frame
 * deltas are fractions of the screen size and shrink by 0.9 each frame, so rotation coasts after
 * release. Dragging is ignored while the light bar is held, and from a second touch until the
 * button is released.
 */
using UnityEngine;

[System.Serializable]
public class visualizador_int_user_interaction : MonoBehaviour {
	
	public GameObject light_bar;
	private visualizador_int_light_bar light_bar_sc;
	
	private int prev_pos_x;
	private int prev_pos_y;
	
	private bool first_click;
	
	GameObject object_x;
	GameObject object_y;
	
	bool double_touch;
	
	float dx;
	float dy;
	
	// Use this for initialization
	public virtual void  Awake (){
		first_click = true;
		
		// Both objects must exist at these hierarchy paths.
		object_x = GameObject.Find("/main_object/object_y/object_x");
		object_y = GameObject.Find("/main_object/object_y");
		
		
		double_touch = false;
		
		light_bar_sc = (visualizador_int_light_bar)light_bar.GetComponent(typeof(visualizador_int_light_bar));
		dx = 0;
		dy = 0;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		int x;
		int y;
		if(Input.touchCount > 1)
			double_touch = true;
		if(Input.GetMouseButton(0) && !double_touch)
		{
			if(!light_bar_sc.pushed)
			{
				x = (int)Input.mousePosition.x;
				y = (int)Input.mousePosition.y;
				
				// The first held frame only records the position, so the turn does not jump.
				if(first_click)
					first_click = false;
				else
				{								
					dx = (x - prev_pos_x)/(Screen.width*1f);
					dy = (y - prev_pos_y)/(Screen.height*1f);						
				}
				prev_pos_x = x;
				prev_pos_y = y;
			}
		}
		else
		{
			first_click = true;
		}
		if(!Input.GetMouseButton(0))
		{
			double_touch = false;
		}
		// A full-width drag in one frame gives an angle of 5.
		object_x.transform.RotateAround(-object_x.transform.up, dx*5);
		
		Quaternion quaternion = object_y.transform.localRotation;
		quaternion.x += dy*2.5f;
		object_y.transform.localRotation = quaternion;
		// Clamp the tilt to ±0.7 after applying it.
		if(object_y.transform.localRotation.x > 0.7f){
			quaternion = object_y.transform.localRotation;
			quaternion.x = 0.7f;
			object_y.transform.localRotation = quaternion;
		}	
		if(object_y.transform.localRotation.x < -0.7f){
			quaternion = object_y.transform.localRotation;
			quaternion.x = -0.7f;
			object_y.transform.localRotation = quaternion;
		}
		// After 10 frames about 0.35 of the motion remains.
		dx *= 0.9f;
		dy *= 0.9f;
	}
}
