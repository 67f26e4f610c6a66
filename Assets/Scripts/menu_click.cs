/*
 * Draws the context menu of a touched part on each GUI pass. A click stores the option key, such
 * as "remove", in clicked_option and raises clicked for another component to read and clear.
 */
using UnityEngine;

public class menu_click : MonoBehaviour {
	
	public string object_name;
	public string clicked_option;
	public bool clicked;
	public bool no_focus;
	public bool show_reduced;
	public bool show_reduced_with_info;
	public languages languages_sc;
	
	void OnGUI () {
		string option;
		
		// show_reduced wins over the other flags and gives a menu with no title.
		if (show_reduced)
			option = menu_scroll.Menu(languages_sc, null, "remove", "Quitar", "transparent", "Transparencia");
		else if (no_focus || show_reduced_with_info)
			option = menu_scroll.Menu(languages_sc, object_name, "info", "Información", "remove", "Quitar", "transparent", "Transparencia");
		else
			option = menu_scroll.Menu(languages_sc, object_name, "info", "Información", "remove", "Quitar", "transparent", "Transparencia", "focus", "Aislar");
		
		if (option == null) return;
		clicked_option = option;
		clicked = true;
		// After a click, show_reduced is cleared, so the next menu is chosen by the other flags.
		show_reduced = false;
	}
}
