/*
 * Scrubs the iris clip "anim" by hand, moving its normalizedTime around a target opening in small
 * random swings. While the iris is not being touched, each frame reads the light bar's p, sets the
 * three light intensities from it, and maps it to that target, so brighter light gives a smaller
 * opening. NextActivity randomly picks opening past the target, closing below it, or pausing.
 * Holding a touch on the iris pushes the target toward fully open, and releasing it forces the
 * next activity to be Closing.
 */
using UnityEngine;

[System.Serializable]
public class visualizador_int_iris : MonoBehaviour {
	
	public Light light_var;
	public Light light_normal;
	public Light light_back;
	
	public GameObject iris;
	public GameObject light_bar;
	private visualizador_int_light_bar light_bar_sc;
	
	private enum iris_states
	{
		Opening,
		Closing,
		Stopped,
	};
	
	private iris_states iris_state;
	private float base_opening;
	private float t;
	private float lim_t;
	private float max_d;
	private bool touching;
	private bool touched;
	
	// Use this for initialization
	public virtual void  Start (){
	
		iris.GetComponent<Animation>()["anim"].enabled = true;
		iris.GetComponent<Animation>()["anim"].weight = 1;
		// Speed 0 freezes playback so only Update moves the clip; 0.3 matches the starting
		// base_opening.
		iris.GetComponent<Animation>()["anim"].speed = 0;
		iris.GetComponent<Animation>()["anim"].normalizedTime = 0.3f;
		
		base_opening = 0.3f;
		touching = false;
		touched = false;
		
		// light_bar must carry a visualizador_int_light_bar, whose p is read every untouched
		// frame.
		light_bar_sc = (visualizador_int_light_bar)light_bar.GetComponent(typeof(visualizador_int_light_bar));
		
		NextActivity();
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		float speed_factor;
		
		if(touching)
		{
			speed_factor = 2;
			base_opening = base_opening +  Time.deltaTime;
			if(base_opening > 1)
				base_opening = 1;
		}
		else
		{
			light_var.intensity = light_bar_sc.p;
			
			// Both lights reach their 0.5 cap once p is 0.3 or more, for example p=0.15 gives
			// 0.25.
			light_normal.intensity = (light_bar_sc.p/0.3f)*0.5f;
			light_back.intensity = (light_bar_sc.p/0.3f)*0.5f;
			
			if(light_normal.intensity > 0.5f)
				light_normal.intensity = 0.5f;
			
			if(light_back.intensity > 0.5f)
				light_back.intensity = 0.5f;
			
			// Piecewise map: intensity 0 gives opening 1, 0.3 gives 0.3, and 1 gives 0. For
			// example 0.65 gives 0.3*(1-0.35/0.7)=0.15.
			if(light_var.intensity >= 0.3f)
				base_opening = 0.3f*(1 - (light_var.intensity - 0.3f)/(1 - 0.3f));
			else
				base_opening = 1 - (1 - 0.3f)*(light_var.intensity/0.3f);		
		}
		
		if(!Input.GetMouseButton(0) && touching)
		{
			touching = false;
			touched = true;
			NextActivity();
		}
		
		if(iris_state == iris_states.Stopped)
		{
			t = t +  Time.deltaTime;
			
			if(t > lim_t)
			{
				NextActivity();
			}
		}
		else if(iris_state == iris_states.Closing)
		{
			// Closing speeds up with distance from the lower bound: 0.1 away gives factor 6, a
			// step of 0.45*deltaTime.
			speed_factor = Mathf.Abs((base_opening - max_d - iris.GetComponent<Animation>()["anim"].normalizedTime)*50) + 1;
			iris.GetComponent<Animation>()["anim"].normalizedTime = iris.GetComponent<Animation>()["anim"].normalizedTime - Time.deltaTime*0.075f*speed_factor;
			
			if(iris.GetComponent<Animation>()["anim"].normalizedTime < base_opening - max_d)
			{
				NextActivity();
				// touched is still true inside that call, so it picks Closing once more. Clearing
				// it afterwards lets later choices be random again.
				touched = false;
			}
		}
		else if(iris_state == iris_states.Opening)
		{
			if(touching)
				speed_factor = 2;
			else
			{
				// Opening speed also grows with distance but is capped at 2.
				speed_factor = Mathf.Abs((iris.GetComponent<Animation>()["anim"].normalizedTime - (base_opening + max_d))*10) + 1;
				if(speed_factor > 2)
					speed_factor = 2;
			}
			
			iris.GetComponent<Animation>()["anim"].normalizedTime = iris.GetComponent<Animation>()["anim"].normalizedTime + Time.deltaTime*0.075f*speed_factor;
			
			if(iris.GetComponent<Animation>()["anim"].normalizedTime > base_opening + max_d)
				NextActivity();
		}
	}
	
	public virtual void  NextActivity (){
		int rnd;
		
		// Random.Range with ints excludes 3, so 0, 1 and 2 are equally likely. max_d is the
		// overshoot or undershoot of up to 0.025 around base_opening, and Stopped waits 0.1 to 1
		// second.
		if(touched)
			rnd = 1;
		else
			rnd = Random.Range(0, 3);
		
		if(rnd == 0)
		{
			iris_state = iris_states.Opening;
			max_d =  Random.Range(0, 0.025f);
		}
		
		if(rnd == 1)
		{
			iris_state = iris_states.Closing;
			max_d =  Random.Range(0, 0.025f);
		}
		
		if(rnd == 2)
		{
			iris_state = iris_states.Stopped;
			
			t = 0;
			lim_t =  Random.Range(0.1f, 1);
		}
	}
	
	/// <summary>
	/// Needs a collider on this object. While touching is set, the light mapping is skipped and
	/// base_opening rises by 1 per second to 1.
	/// </summary>
	public virtual void  OnMouseDown (){
		touching = true;
	}
}
