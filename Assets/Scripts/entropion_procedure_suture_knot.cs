/*
 * Gives each knot a random pose at start: x is tilted about Z and y about X by up to 15 degrees
 * either way, and z is spun about Y by an angle from 0 to 360.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class entropion_procedure_suture_knot : MonoBehaviour 
{
    public GameObject x;
    public GameObject y;
    public GameObject z;

    void Start ()
    {
        float rnd_x = Random.Range(-15f, 15f);
        float rnd_y = Random.Range(-15f, 15f);
        float rnd_z = Random.Range(0f, 360f);

        x.transform.localRotation = Quaternion.Euler(0, 0, rnd_x);
        y.transform.localRotation = Quaternion.Euler(rnd_y, 0, 0);
        z.transform.localRotation = Quaternion.Euler(0, rnd_z, 0);
    }

    void Update ()
    {
		
	}
}
