/*
 * Unity component exposing two public GameObject fields; its Start method does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class visualizador_corneal_limbus : MonoBehaviour
{
	public GameObject cornea;
	public GameObject sclera;

	public virtual void Start()
	{
		
	}
}
