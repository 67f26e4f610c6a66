/*
 * Shows and hides a message panel. When the APP_Sound preference is On, it plays a panel sound on
 * opening and a click on closing.
 */
using UnityEngine;
using UnityEngine.UI;

public class info_canvas : MonoBehaviour {
    public GameObject panel;
    public Text msg;
    public bool open;

    public AudioClip audio_click;
    public AudioClip audio_panel;

    string id;
	// Use this for initialization
	void Start () {
        open = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (open)
        {
            // While the panel is open, the text is translated again from id on every frame. The
            // literal text passed to SetMsg therefore shows only until the next frame.
            msg.text = languages_c.Translate(id);
        }
	}

    public void SetMsg(string id_, string msg_)
    {
        msg.text = msg_;
        id = id_;
    }
    public void Open()
    {
        panel.SetActive(true);
        if (!open)
        {
            PlaySound(audio_panel);
        }
        open = true;
    }
    public void Close()
    {
        panel.SetActive(false);
        open = false;
        PlaySound(audio_click);
    }
    void PlaySound(AudioClip sound)
    {
        string sonido = PlayerPrefs.GetString("APP_Sound");
        if (sonido == "On")
        {
            GetComponent<AudioSource>().clip = sound;
            GetComponent<AudioSource>().Play();
        }
    }
}
