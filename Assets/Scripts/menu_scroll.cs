using UnityEngine;

/// <summary>
/// System column: one button per system, with the parts of the open system indented under it.
/// </summary>
public class menu_scroll : MonoBehaviour {
	
	public int clicked_system = -1;
	public string clicked_object = "";
	public bool valid_click;
	public languages languages_sc;
	
	void OnGUI () {
		string[][] systems = object_info.Systems();
		// Copied before drawing, so a click during this pass expands the new system from the next
		// frame on and the rows stay consistent within one pass.
		int open = clicked_system;
		int row = 0;
		
		for (int i = 0; i < systems.Length; i++) {
			if (GUI.Button(Row(row++, false), languages_sc.Translate(systems[i][0])))
				Choose(i, "");
			if (i != open) continue;
			// A system with no parts shows one "[Empty]" row, and that text is passed on as the
			// clicked part.
			if (systems[i].Length == 1 && GUI.Button(Row(row++, true), "[Empty]"))
				Choose(i, "[Empty]");
			for (int j = 1; j < systems[i].Length; j++)
				if (GUI.Button(Row(row++, true), languages_sc.Translate(systems[i][j])))
					Choose(i, systems[i][j]);
		}
	}
	
	void Choose (int system, string part) {
		clicked_system = system;
		clicked_object = part;
		valid_click = true;
	}
	
	// One line of the menu column at the right of the screen; parts are indented.
	public static Rect Row (int row, bool part) {
		float indent = part ? Screen.width*0.02f : 0f;
		// Example: on a 1000 px high screen, row 2 starts at (0.05 + 2*0.07)*1000 = 190 px and is
		// 60 px tall.
		return new Rect(Screen.width*0.76f + indent, Screen.height*(0.05f + row*0.07f), Screen.width*0.22f - indent, Screen.height*0.06f);
	}
	
	// A column of buttons under a title box (none when title is null); options are pairs of option, label.
	// Gives the option clicked, or null.
	public static string Menu (languages languages_sc, string title, params string[] options) {
		string chosen = null;
		int row = 0;
		
		if (title != null) GUI.Box(Row(row++, false), languages_sc.Translate(title));
		// options must have an even length; an odd count makes options[i + 1] throw.
		for (int i = 0; i < options.Length; i += 2)
			if (GUI.Button(Row(row++, false), languages_sc.Translate(options[i + 1])))
				chosen = options[i];
		return chosen;
	}
}
