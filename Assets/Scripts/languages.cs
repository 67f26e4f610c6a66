/*
 * Gives the label to display for a Spanish name. When the "APP_Language" preference is "English"
 * and the table has an entry, it gives the English name; otherwise it gives the name unchanged.
 * The menus pass every title and button label through it.
 */
using UnityEngine;
using System.Collections.Generic;

public class languages : MonoBehaviour {
	
	// Names are written in Spanish; those that differ in English.
	static readonly Dictionary<string, string> english = new Dictionary<string, string> {
		{ "Córnea", "Cornea" },
		{ "Cristalino", "Lens" },
		{ "Pestañas", "Eyelashes" },
		{ "Glándulas Tarsales", "Tarsal Glands" },
		{ "Glándulas Ciliares", "Ciliary Glands" },
		{ "Glánd. Sebáceas Ciliares", "Ciliary Sebaceous Glands" },
		{ "Esclerótica", "Sclera" },
		{ "Limbo Esclerocorneal", "Corneoscleral Limbus" },
		{ "Nervio Óptico", "Optic Nerve" },
		{ "Conjuntiva", "Conjunctiva" },
		{ "Región Palpebral", "Palpebral Region" },
		{ "Conjuntiva Tarsal", "Tarsal Conjunctiva" },
		{ "Músculo Orbicular", "Orbicularis Muscle" },
		{ "Párpado", "Eyelid" },
		{ "Segmento Anterior", "Anterior Segment" },
		{ "Anexos", "Adnexa" },
		{ "Segmento Posterior", "Posterior Segment" },
		{ "Información", "Info" },
		{ "Quitar", "Remove" },
		{ "Transparencia", "Transparent" },
		{ "Aislar", "Focus" },
		{ "Volver", "Back" }
	};
	
	/// <summary>
	/// Names missing from the table, such as "Iris" or "Retina", pass through as they are, and null
	/// gives null.
	/// </summary>
	public string Translate (string name) {
		string english_name;
		// The null test comes first because TryGetValue throws on a null key.
		if (name != null && PlayerPrefs.GetString("APP_Language") == "English" && english.TryGetValue(name, out english_name))
			return english_name;
		return name;
	}
}
