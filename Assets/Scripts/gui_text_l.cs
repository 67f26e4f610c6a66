using UnityEngine.UI;
using UnityEngine;

public class gui_text_l : MonoBehaviour {
    public string text_id;

	// Use this for initialization
	void Start () {
        GetComponent<Text>().text = languages_c.Translate(text_id);
	}
	
	// Update is called once per frame
	void Update () {
        GetComponent<Text>().text = languages_c.Translate(text_id);
	}
}
