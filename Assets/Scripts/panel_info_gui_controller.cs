/*
 * OpenDialog fills the title and body and shows the panel. Close hides the panel and then tells
 * the game through CloseInfoDialog.
 */
using UnityEngine;

public class panel_info_gui_controller : MonoBehaviour {
	
	public GameObject panel;
	public UnityEngine.UI.Text title;
	public UnityEngine.UI.Text body;
	public visualizador_game game;
	
	public void OpenDialog (string title_, string text_) {
		title.text = title_;
		body.text = text_;
		panel.SetActive(true);
	}
	
	// Called by the panel's close button.
	public void Close () {
		panel.SetActive(false);
		game.CloseInfoDialog();
	}
}
