using UnityEngine;

// Turns the isolated model under /focused_object by a one-finger drag.
public class visualizador_finger_controller_focused : visualizador_user_interaction
{
	private Quaternion start_rotation;

	public override void Awake()
	{
		base.Awake();
		object_x = GameObject.Find("/focused_object");
		// Both axes drive the same object, so horizontal and vertical drags both turn the focused
		// root.
		object_y = object_x;
		// The rotation at Awake is what ResetRotation restores.
		start_rotation = object_x.transform.localRotation;
	}

	public void ResetRotation()
	{
		object_x.transform.localRotation = start_rotation;
		dx = 0;
		dy = 0;
	}
}
