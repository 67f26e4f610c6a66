using UnityEngine;

[System.Serializable]
public class visualizador_int_eyelashes : MonoBehaviour {
	
	public GameObject skin;

	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		        // Follows the skin object's own active flag every frame.
		        gameObject.SetActive(skin.active);
	}
}
