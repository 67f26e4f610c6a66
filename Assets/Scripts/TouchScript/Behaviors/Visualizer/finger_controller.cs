using UnityEngine;

namespace TouchScript.Behaviors.Visualizer
{
	// Turns the model by a one-finger drag, as visualizador_user_interaction does, and can put it back.
	public class finger_controller : visualizador_user_interaction
	{
		public bool limit_rotation;
		public float min_rotation;

		/// <summary>
		/// Rest poses are read once in Awake. ResetAll returns to them, and the horizontal limit is
		/// measured from start_x.
		/// </summary>
		private Quaternion start_x;
		private Quaternion start_y;

		public override void Awake()
		{
			base.Awake();
			start_x = object_x.transform.localRotation;
			start_y = object_y.transform.localRotation;
		}

		public override void Update()
		{
			base.Update();

			// Keep the horizontal turn within min_rotation degrees of the start
			if(limit_rotation)
			{
				float angle = (Quaternion.Inverse(start_x) * object_x.transform.localRotation).eulerAngles.y;
				// eulerAngles.y runs from 0 to 360, so values above 180 are made negative to get a
				// signed offset: 350 becomes -10, which lets a turn either way be compared with
				// min_rotation.
				if(angle > 180)
					angle -= 360;
				if(Mathf.Abs(angle) > min_rotation)
				{
					object_x.transform.localRotation = start_x * Quaternion.Euler(0, angle > 0 ? min_rotation : -min_rotation, 0);
					dx = 0;
				}
			}
		}

		public void ResetAll()
		{
			object_x.transform.localRotation = start_x;
			object_y.transform.localRotation = start_y;
			dx = 0;
			dy = 0;
		}
	}
}
