/*
 * Handles this scene's navigation. Escape or ExitAPP loads "main_ui", ResetAPP forwards to the
 * finger controller, and OpenAnatomy shows the loading dialog and then loads "visualizador".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class visualizador_skull_game : MonoBehaviour {

	public TouchScript.Behaviors.Visualizer.finger_controller finger_controller_sc;
	public panel_loading_c loading_dialog_sc;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			SceneManager.LoadScene ("main_ui");
		}
	}

	public void ResetAPP() {
		finger_controller_sc.ResetAll();
	}

	public void ExitAPP() {
		SceneManager.LoadScene ("main_ui");
	}

	public void OpenAnatomy() {
		loading_dialog_sc.ShowLoadingDialog();
		SceneManager.LoadScene ("visualizador");
	}
}
