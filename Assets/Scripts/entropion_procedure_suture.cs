/*
 * Marks this object as touched from a click on its collider until the primary mouse button is
 * released.
 */
using UnityEngine;

public class entropion_procedure_suture : MonoBehaviour
{
    public bool touching;

	void Start ()
    {
        touching = false;
    }
	
	void Update ()
    {
		if (!Input.GetMouseButton(0))
        {
            touching = false;
        }
	}

    void OnMouseDown()
    {
        touching = true;
    }
}
