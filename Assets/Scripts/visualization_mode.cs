/*
 * A component that holds only the public string v_mode.
 */
using UnityEngine;

public class visualization_mode : MonoBehaviour
{
	public string v_mode;
}
