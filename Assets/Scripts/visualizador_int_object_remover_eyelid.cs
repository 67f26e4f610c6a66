using UnityEngine;

[System.Serializable]
public class visualizador_int_object_remover_eyelid : MonoBehaviour {
	
	public GameObject eyelashes;
	private float t_prev;
	
	// Use this for initialization
	public virtual void  Start (){
		t_prev = Time.time;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
	
	public virtual void  OnMouseDown (){	
		// Two clicks under half a second apart hide the eyelid together with its eyelashes.
		if(Time.time - t_prev < 0.5f)
		{
			gameObject.SetActive(false);
			eyelashes.gameObject.SetActive(false);
		}
		
		t_prev = Time.time;
	}
}
