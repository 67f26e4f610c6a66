/*
 * Looks up a display string by text id for the language stored in the APP_Language preference,
 * with Spanish and English supported. Each language branch compares the id against a fixed set of
 * keys. An unknown id or any other language gives an empty string.
 */
using UnityEngine;

public static class languages_c 
{
    public static string Translate(string id)
    {
        // This empty default is what callers get for an unrecognised id or language, for example
        // when the language preference was never set.
        string txt = string.Empty;
        string language = PlayerPrefs.GetString("APP_Language");
        // Comparisons are exact and case-sensitive, so "spanish" or "loading" match nothing.
        if(language=="Spanish")
        {
            // Ids are checked with separate if statements rather than else-if, so every check runs
            // even after a match. Because the keys are distinct, at most one of them assigns txt.
            if(id=="TUTORIAL_ENTROPION")
            {
                txt = "TUTORIAL TÉCNICA HOTZ-CELSUS";
            }
            if (id == "entropion_exploration")
            {
                txt = "Realice una exploración de la alteración palpebral para determinar su extensión. Pulse el botón superior para comenzar la cirugía.";
            }
            if (id == "entropion_jaeger")
            {
                txt = "Inserte la placa de Jaeger en el saco conjuntival.";
            }
            if (id == "entropion_scalpel")
            {
                txt = "Determine la cantidad de tejido a reseccionar. Realice la disección únicamente de la capa cutánea.";
            }
            if (id == "entropion_forceps")
            {
                txt = "Retire el tejido disecado con las pinzas de disección.";
            }
            if (id == "entropion_suture")
            {
                txt = "Suture la incisión utilizando la teoría de los medios.";
            }
            if (id == "entropion_jaeger2")
            {
                txt = "Retire la placa de Jaeger.";
            }
            if (id == "tutorial_finish")
            {
                txt = "¡FELICIDADES! Ha terminado con éxito el tutorial.";
            }
            // Uppercase ids such as LOADING and TUTORIAL_ENTROPION sit next to lowercase ones, so
            // callers must pass the exact casing.
            if(id=="LOADING")
            {
                txt="CARGANDO...";
            }
            if(id=="market")
            {
                txt = "Tienda";
            }
            if (id == "market_info")
            {
                txt = "Sólo disponible en la versión completa.";
            }
        }
        // The English block uses the same ids as the Spanish block, so a new id needs an entry in
        // both blocks to show in each language.
        if(language=="English")
        {
            if(id=="TUTORIAL_ENTROPION")
            {
                txt = "TUTORIAL HOTZ-CELSUS TECHNIQUE";
            }
            if (id == "entropion_exploration")
            {
                txt = "Perform an exam of the eyelid disorder to determine its size. Press the top button to start the surgery.";
            }
            if (id == "entropion_jaeger")
            {
                txt = "Insert the Jaeger lid plate into the conjunctival sac.";
            }
            if (id == "entropion_scalpel")
            {
                txt = "Determine the amount of tissue to be resected. Dissect only the skin.";
            }
            if (id == "entropion_forceps")
            {
                txt = "Remove the resected tissue using the dissection forceps.";
            }
            if (id == "entropion_suture")
            {
                txt = "Use interrupted suture to close the wound, making sure that the stitches are spaced uniformly.";
            }
            if (id == "entropion_jaeger2")
            {
                txt = "Remove the Jaeger lid plate.";
            }
            if (id == "tutorial_finish")
            {
                txt = "CONGRATULATIONS! You have successfully completed the tutorial.";
            }
            if (id == "LOADING")
            {
                txt = "LOADING...";
            }
            if (id == "market")
            {
                txt = "Market";
            }
            if (id == "market_info")
            {
                txt = "Only available in the full version.";
            }
        }
        // Returns string.Empty, never null, when nothing matched.
        return txt;
    }
}
