/*
 * Looks up a short definition of an eye part by its Spanish display name, the same names that
 * object_info.Awake stores in real_name and that languages.Translate takes as keys. Each entry
 * holds the Spanish text at index 0 and the English text at index 1, and the language is read from
 * the "APP_Language" preference on every call, so a change of language applies at once without
 * reloading.
 */
using UnityEngine;
using System.Collections.Generic;

public static class definitions {
	
	// Spanish, English.
	static readonly Dictionary<string, string[]> texts = new Dictionary<string, string[]> {
		{ "Iris", new[] { "Disco muscular pigmentado que regula la luz que entra en el ojo por la pupila.", "Pigmented muscular disc that controls the light entering the eye through the pupil." } },
		{ "Córnea", new[] { "Capa transparente y curva de la parte anterior del ojo que refracta la luz.", "Clear, curved front layer of the eye that refracts light." } },
		{ "Cristalino", new[] { "Lente biconvexa transparente tras el iris que enfoca la luz sobre la retina.", "Clear biconvex lens behind the iris that focuses light onto the retina." } },
		{ "Pestañas", new[] { "Pelos del borde libre de los párpados que protegen el ojo de partículas.", "Hairs on the eyelid margin that protect the eye from particles." } },
		{ "Glándulas Tarsales", new[] { "Glándulas sebáceas del tarso (de Meibomio) que secretan la capa lipídica de la lágrima.", "Sebaceous glands of the tarsus (Meibomian) that secrete the oily layer of the tear film." } },
		{ "Glándulas Ciliares", new[] { "Glándulas sudoríparas (de Moll) que desembocan junto a las pestañas.", "Sweat glands (of Moll) that open beside the eyelashes." } },
		{ "Glánd. Sebáceas Ciliares", new[] { "Glándulas sebáceas (de Zeis) que lubrican los folículos de las pestañas.", "Sebaceous glands (of Zeis) that lubricate the eyelash follicles." } },
		{ "Esclerótica", new[] { "Capa externa, blanca y fibrosa que protege el globo ocular y le da forma.", "Tough white outer layer that protects the eyeball and keeps its shape." } },
		{ "Limbo Esclerocorneal", new[] { "Zona de unión entre la córnea y la esclerótica.", "Junction between the cornea and the sclera." } },
		{ "Retina", new[] { "Capa interna sensible a la luz que convierte las imágenes en impulsos nerviosos.", "Light-sensitive inner layer that turns images into nerve impulses." } },
		{ "Nervio Óptico", new[] { "Nervio que lleva los impulsos visuales de la retina al cerebro.", "Nerve that carries visual impulses from the retina to the brain." } },
		{ "Conjuntiva", new[] { "Membrana mucosa transparente que cubre la esclerótica y el interior de los párpados.", "Clear mucous membrane covering the sclera and the inside of the eyelids." } },
		{ "Región Palpebral", new[] { "Pliegues de piel y músculo que cubren y protegen el ojo por delante.", "Folds of skin and muscle that cover and protect the front of the eye." } },
		{ "Conjuntiva Tarsal", new[] { "Parte de la conjuntiva que tapiza la cara interna de los párpados.", "Part of the conjunctiva lining the inner surface of the eyelids." } },
		{ "Músculo Orbicular", new[] { "Músculo que rodea el ojo y cierra los párpados.", "Muscle around the eye that closes the eyelids." } }
	};
	
	/// <summary>
	/// The name must match a key exactly, accents included: "Retina" has an entry, "Párpado" has
	/// none.
	/// </summary>
	public static string Definition (string name) {
		string[] text;
		// Dictionary lookups throw on a null key, so null is caught first; null and unknown names
		// both give the empty string, never an exception.
		if (name == null || !texts.TryGetValue(name, out text)) return "";
		// Only the exact value "English" picks index 1. Any other value, including an unset
		// preference, which GetString reads as "", gives Spanish; for example, "Iris" under
		// "English" gives "Pigmented muscular disc…".
		return text[PlayerPrefs.GetString("APP_Language") == "English" ? 1 : 0];
	}
}
