/*
 * Draws a vertical IMGUI slider: a thin box with an arrow RepeatButton beside it, and turns the
 * button centre's height inside the box into p, 1 at the top and 0 at the bottom. Update moves the
 * button to follow the pointer while pushed and mirrors pushed into light_bar_pushed_sc. OnGUI
 * picks a layout by orientation, clamps the button to the box and recomputes p.
 */
using UnityEngine;

[System.Serializable]
public class visualizador_int_light_bar : MonoBehaviour {
	
	public GUISkin skin_light_bar;
	public Texture2D light_arrow;
	
	public bool pushed;
	public float p;
	
	//reference for another script
	public light_bar_pushed light_bar_pushed_sc;
	
	float y_button;
	float x_button;
	float w_button;
	float h_button;
	
	// Use this for initialization
	public virtual void  Start (){
			
		h_button = Screen.height*3f;		
		// The box spans 0.165 to 0.835 of the screen height, so a centre at 0.63 gives p =
		// 1-0.465/0.67 ≈ 0.31, close to the 0.3 set below.
		y_button = Screen.height*0.63f - h_button*0.5f;
		
		p = 0.3f;
		pushed = false;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// mousePosition counts y from the bottom and GUI from the top, hence the flip; the button
		// centre lands on the pointer.
		if(pushed)
			y_button = Screen.height - Input.mousePosition.y - h_button*0.5f;
				
		// RepeatButton only sets pushed while held; the flag is cleared here once the button is
		// released.
		if(!Input.GetMouseButton(0))
			pushed = false;
		
		// light_bar_pushed_sc must be assigned in the inspector.
		light_bar_pushed_sc.pushed = pushed;
	}
	
	public virtual void  OnGUI (){
		if(Screen.width > Screen.height)
			DrawLandscape();
		else
			DrawPortrait();
	}
	
	public virtual void  DrawLandscape (){
		float box_x;
		float box_y;
		float box_w;
		float box_h;
		
		GUI.skin = skin_light_bar;
		
		box_w = Screen.width*0.025f;
		box_h = Screen.height*0.67f;
		box_x = Screen.width*0.025f;
		box_y = Screen.height*0.5f - box_h*0.5f;
		
		GUI.Box(new Rect(box_x, box_y, box_w, box_h), string.Empty);
		
		w_button = Screen.width*0.045f;
		h_button = Screen.height*3f;
		
		x_button = box_x + box_w + Screen.width*0.01f;
		
		GUI.skin.button.padding.left = (int)(w_button*0.1f);
		GUI.skin.button.padding.right = (int)(w_button*0.5f);
		
		if(GUI.RepeatButton(new Rect(x_button, y_button, w_button, h_button), light_arrow))
			pushed = true;
			
		// Keep the button centre inside the box, so p stays between 0 and 1.
		if(y_button + h_button*0.5f < box_y)
			y_button = box_y - h_button*0.5f;
			
		if(y_button + h_button*0.5f > box_y + box_h)
			y_button = box_y + box_h - h_button*0.5f;
		
		// For example, a centre at the box's midpoint gives 0.5.
		p = 1f - ((y_button + h_button*0.5f) - box_y)/((box_y + box_h) - box_y);
	}
	
	public virtual void  DrawPortrait (){
		float box_x;
		float box_y;
		float box_w;
		float box_h;
		float button_x;
		float button_w;
		float button_h;
		
		GUI.skin = skin_light_bar;
		
		// Same as landscape, but widths scale with Screen.height so the bar keeps its size in a
		// narrow portrait screen.
		box_w = Screen.height*0.025f;
		box_h = Screen.height*0.67f;
		box_x = Screen.width*0.025f;
		box_y = Screen.height*0.5f - box_h*0.5f;
		
		GUI.Box(new Rect(box_x, box_y, box_w, box_h), string.Empty);
		
		button_w = Screen.height*0.045f;
		button_h = Screen.height*3f;
		
		button_x = box_x + box_w + Screen.height*0.01f;
		
		GUI.skin.button.padding.left = (int)(button_w*0.1f);
		GUI.skin.button.padding.right = (int)(button_w*0.5f);
		
		if(GUI.RepeatButton(new Rect(button_x, y_button, button_w, button_h), light_arrow))
			pushed = true;
			
		if(y_button + button_h*0.5f < box_y)
			y_button = box_y - button_h*0.5f;
			
		if(y_button + button_h*0.5f > box_y + box_h)
			y_button = box_y + box_h - button_h*0.5f;
		
		p = 1f - ((y_button + button_h*0.5f) - box_y)/((box_y + box_h) - box_y);
	}
}
