/*
 * Reports a touch on a model part to the visualizador_game and can highlight the part in a fixed
 * gold colour, keeping its alpha.
 */
using UnityEngine;

public class interact : MonoBehaviour
{
	public GameObject game;
	public bool touched;

	private Color color_or;
	private bool selected;

	void OnMouseDown()
	{
		touched = true;
		(game.GetComponent(typeof(visualizador_game)) as visualizador_game).object_clicked = true;
	}

	// Highlight the part; its transparency is kept.
	public void Select()
	{
		Material material = GetComponent<Renderer>().material;
		// The colour is saved only on the first Select, so a repeated Select never saves the
		// highlight as the original.
		if(!selected)
			color_or = material.color;
		material.color = new Color(1f, 0.85f, 0.3f, material.color.a);
		selected = true;
	}

	public void Reset()
	{
		Material material = GetComponent<Renderer>().material;
		// Alpha comes from the current material, so transparency set while selected survives.
		if(selected)
			material.color = new Color(color_or.r, color_or.g, color_or.b, material.color.a);
		selected = false;
	}
}
