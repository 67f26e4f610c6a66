/*
 * Holds a single public flag, pushed, and has no behaviour.
 */
using UnityEngine;

public class light_bar_pushed : MonoBehaviour
{
	public bool pushed;
}
