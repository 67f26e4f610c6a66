/*
 * Once show is set, draws a centred loading box with immediate-mode GUI. The box is sized for
 * landscape or portrait screens and labelled in the language from the APP_Language preference.
 * ShowLoadingDialog sets show, and this class never clears it again.
 */
using UnityEngine;

public class panel_loading_c : MonoBehaviour {
    public GUISkin skin_panel;
    public bool show;
    string idioma;
	// Use this for initialization
	void Start () {
	    
	}
    void Update()
    {
    
    }
    void OnGUI()
    {
        if (show)
        {
            // The language is read again on every GUI pass, so a change to the preference shows at
            // once.
            idioma = PlayerPrefs.GetString("APP_Language");
            if (Screen.width > Screen.height)
            {
                DrawLandscape();
            }
            else
            {
                DrawPortrait();
            }
        }
    }

    void DrawLandscape()
    {
        // A negative depth draws this box above GUI elements that have a higher depth.
        GUI.depth = -1;
        GUI.skin = skin_panel;
        float x, y;
        float w, h;
        w = Screen.width * 0.6f;
        h = Screen.height * 0.3f;
        y = Screen.height * 0.5f - h * 0.5f;
        x = Screen.width * 0.5f - w * 0.5f;
        GUI.Box(new Rect(x, y, w, h), string.Empty);
        GUI.skin.label.fontSize = (int)(Screen.width * 1.0 / 45.0);
        GUI.Label(new Rect(x, y, w, h), GiveMeMessage("cargando_may"));
    }
    void DrawPortrait()
    {
        GUI.depth = -1;
        GUI.skin = skin_panel;
        float x, y;
        float w, h;
        w = Screen.width * 0.9f;
        // Portrait height is based on screen width. For example, a 1080x1920 screen gives a
        // 972x324 box at x 54 and y 798.
        h = Screen.width * 0.3f;
        y = Screen.height * 0.5f - h * 0.5f;
        x = Screen.width * 0.5f - w * 0.5f;
        GUI.Box(new Rect(x, y, w, h), string.Empty);
        GUI.skin.label.fontSize = (int)(Screen.height * 1.0 / 45.0);
        GUI.Label(new Rect(x, y, w, h), GiveMeMessage("cargando_may"));
    }

    public void ShowLoadingDialog()
    {
        show = true;
    }

    string GiveMeMessage(string id)
    {
        if (idioma == "Spanish" && id == "cargando_may")
        {
            return ("CARGANDO...");
        }
        if (idioma == "English" && id == "cargando_may")
        {
            return ("LOADING...");
        }
        return (string.Empty);
    }
}
