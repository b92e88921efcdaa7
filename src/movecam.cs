/*
 * Each physics step this moves the object by raw input while allowed, then clamps its x and z to a
 * box set by msize.
 */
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
				// Input applies only when "main" reports playing false or canSave true, both read
				// by name at runtime.
				if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.transform.GetComponent("main"), "playing")) || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.transform.GetComponent("main"), "canSave")))
				{
						this.transform.Translate(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"), 0);
				}
				Vector3 position = this.transform.position;
				// With msize 20, x stays in -5..20 and z in -20..5.
				position.x = Mathf.Clamp(position.x, -5f, msize);
				position.z = Mathf.Clamp(position.z, -msize, 5f);
				this.transform.position = position;
		}

		public virtual void Main()
		{
		}

		public movecam()
		{
		}
}
