using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class visualizador_int_game : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Fires once on key release, not every frame while held.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			QuitScene();
		}
	}

	public void QuitScene() {
		// Replaces the current scene entirely.
		SceneManager.LoadScene ("main_ui");
	}
}
