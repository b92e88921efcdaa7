using UnityEngine;
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class movecam : MonoBehaviour
{
		public float msize;

		public virtual void FixedUpdate()
		{
				bool condition;
				condition = !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(((Component)((Component)(this)).transform).GetComponent("main"), "playing"));
				bool condition2;
				condition2 = RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(((Component)((Component)(this)).transform).GetComponent("main"), "canSave"));
				// Movement is allowed when "main" reports no game playing, or when it allows
				// saving.
				if (condition || condition2)
				{
						((Component)(this)).transform.Translate(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"), 0);
				}
				// Clamping runs every step, even without movement, so the camera is pulled back
				// within bounds. X is kept in [-5, msize].
				float clampedX = Mathf.Clamp(((Component)(this)).transform.position.x, -5f, msize);
				Vector3 position = ((Component)(this)).transform.position;
				position.x = clampedX;
				((Component)(this)).transform.position = position;
				// Z is kept in [-msize, 5], mirroring the x range.
				float clampedZ = Mathf.Clamp(((Component)(this)).transform.position.z, -msize, 5f);
				position = ((Component)(this)).transform.position;
				position.z = clampedZ;
				((Component)(this)).transform.position = position;
		}

		public virtual void Main()
		{
		}

		public movecam()
		{
		}
}
