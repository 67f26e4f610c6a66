/*
 * Unity component exposing one public GameObject field; its Start method does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class visualizador_eyelashes : MonoBehaviour
{
	public GameObject eyelid;

	public virtual void Start()
	{
		
	}
}
