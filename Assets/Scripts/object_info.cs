/*
 * Describes one model part. It gives the part's display name, checks whether the part belongs to a
 * system, shows or hides the part, and makes it transparent. The display name comes from a table
 * keyed by the scene object's name. System membership comes from the "systems" text resource,
 * which is parsed once into a static array shared by every instance and by menu_scroll.
 * Transparency only changes the material's alpha, between 0.3 and 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class object_info : MonoBehaviour {
	
	public string real_name;
	public bool reduced;
	public bool transparent;
	
	static readonly Dictionary<string, string> names = new Dictionary<string, string> {
		{ "ojo2:iris1", "Iris" },
		{ "ojo2:cornea1", "Córnea" },
		{ "ojo2:cristalino1", "Cristalino" },
		{ "ojo2:pestanas1", "Pestañas" },
		{ "ojo2:meibomio1", "Glándulas Tarsales" },
		{ "ojo2:moll1", "Glándulas Ciliares" },
		{ "ojo2:zeiss1", "Glánd. Sebáceas Ciliares" },
		{ "pSphere1", "Esclerótica" },
		{ "limbo:polySurface1", "Limbo Esclerocorneal" },
		{ "ojo2:retina1", "Retina" },
		{ "ojo2:nervio1", "Nervio Óptico" },
		{ "ojo2:conjuntiva1", "Conjuntiva" }
	};
	/// <summary>
	/// Stays null until the first Systems() call, then keeps the parsed resource for the rest of
	/// the run.
	/// </summary>
	static string[][] systems;
	
	void Awake () {
		// Names set by the scene (sagittal parts, clones) are kept.
		if (string.IsNullOrEmpty(real_name)) {
			string name_aux;
			// An object name that is not in the table gives "".
			real_name = names.TryGetValue(gameObject.name, out name_aux) ? name_aux : "";
		}
	}
	
	// The "systems" resource: one array per system, its name then its parts' names.
	public static string[][] Systems () {
		if (systems == null) {
			TextAsset textasset = Resources.Load("systems", typeof(TextAsset)) as TextAsset;
			// Blocks are separated by blank lines, and "\r" is removed first so that Windows line
			// endings split too; "A\nB\n\nC" becomes {A,B} and {C}.
			string[] blocks = textasset.text.Replace("\r", "").Split(new string[] { "\n\n" }, System.StringSplitOptions.RemoveEmptyEntries);
			systems = new string[blocks.Length][];
			for (int i = 0; i < blocks.Length; i++)
				systems[i] = blocks[i].Trim('\n').Split('\n');
		}
		return systems;
	}
	
	public bool BelongsToSystem (string system) {
		foreach (string[] s in Systems())
			if (s[0] == system) return System.Array.IndexOf(s, real_name, 1) > 0;
		return false;
	}
	
	public void Show () { gameObject.SetActive(true); }
	
	public void Hide () { gameObject.SetActive(false); }
	
	public void SetTransparency () { SetAlpha(0.3f); transparent = true; }
	
	public void RemoveTransparency () { SetAlpha(1f); transparent = false; }
	
	void SetAlpha (float alpha) {
		Renderer renderer_aux = GetComponent<Renderer>();
		// An object with no renderer is left as it is, yet the callers still set the transparent
		// flag.
		if (renderer_aux == null) return;
		Color color = renderer_aux.material.color;
		color.a = alpha;
		renderer_aux.material.color = color;
	}
}
