using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both Find paths must exist with object_x under object_y, or Update throws on every frame.
/// </summary>
[System.Serializable]
public class visualizador_user_interaction : MonoBehaviour
{
	int prev_pos_x;
	int prev_pos_y;
	bool first_click;

	protected GameObject object_x;
	protected GameObject object_y;

	bool double_touch;

	bool touching_menu;

	protected float dx;
	protected float dy;

	public virtual void Awake()
	{
		first_click = true;

		object_x = GameObject.Find("/main_object/object_y/object_x");
		object_y = GameObject.Find("/main_object/object_y");

		this.double_touch = false;
		this.touching_menu = false;

		this.dx = 0;
		this.dy = 0;
	}

	public virtual void Update()
	{
		int pos_x;
		int pos_y;
		// Double touch evitado
		if (Input.touchCount > 1)
		{
			this.double_touch = true;
		}

		// Se estiver clicando (PC) ou com um dedo na tela:
		if (Input.GetMouseButton(0) && !this.double_touch)
		{
			// Pega posicao do touch
			pos_x = (int)Input.mousePosition.x;
			pos_y = (int)Input.mousePosition.y;

			// Caso seja o primeiro click do movimento, evitar traçar linha entre ultimo movimento e primeiro
			if (this.first_click)
			{
				this.first_click = false;
			}
			else
			{
				// E.g. a 108 pixel move on a 1080 pixel wide screen gives 0.1, so 0.5 radians that
				// frame.
				this.dx = (pos_x - this.prev_pos_x) / (Screen.width * 1.0f);
				this.dy = (pos_y - this.prev_pos_y) / (Screen.height * 1.0f);

			}

			this.prev_pos_x = pos_x;
			this.prev_pos_y = pos_y;
		}
		else
		{
			// A new press starts fresh, so it is not measured from where the last press ended.
			this.first_click = true;
		}

		if (!Input.GetMouseButton(0))
		{
			// The double-touch lock lasts until every press ends.
			this.double_touch = false;
			this.touching_menu = false;
		}

		// Ajeita objeto pro y pra mover pro lado certo
		this.object_x.transform.RotateAround(-this.object_x.transform.up, this.dx * 5);
		// Limita rotacao vertical de -0.7 a 0.7
		this.object_y.transform.localRotation = new Quaternion(this.object_y.transform.localRotation.x + this.dy * 2.5f, this.object_y.transform.localRotation.y, this.object_y.transform.localRotation.z, this.object_y.transform.localRotation.w);
		// The limit applies to the quaternion's x component as stored, not to an angle in degrees.
		if (this.object_y.transform.localRotation.x > 0.7f)
		{
			this.object_y.transform.localRotation = new Quaternion(0.7f, this.object_y.transform.localRotation.y, this.object_y.transform.localRotation.z, this.object_y.transform.localRotation.w);
		}

		if (this.object_y.transform.localRotation.x < -0.7f)
		{
			this.object_y.transform.localRotation = new Quaternion(-0.7f, this.object_y.transform.localRotation.y, this.object_y.transform.localRotation.z, this.object_y.transform.localRotation.w);
		}

		// Desacelera rotacao
		this.dx *= 0.9f;
		// The decay is per frame, not per second, so the spin lasts longer at lower frame rates.
		this.dy *= 0.9f;
	}
}
