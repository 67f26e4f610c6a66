/*
 * Draws the isolated part's menu, with the options info and back; a click stores the key and
 * raises clicked.
 */
using UnityEngine;

public class menu_click_focused : MonoBehaviour {
	
	public string object_name;
	public string clicked_option;
	public bool clicked;
	public languages languages_sc;
	
	void OnGUI () {
		string option = menu_scroll.Menu(languages_sc, object_name, "info", "Información", "back", "Volver");
		
		if (option == null) return;
		clicked_option = option;
		clicked = true;
	}
}
