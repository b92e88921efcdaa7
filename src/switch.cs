/*
 * A floor switch: a trigger entry outside its cooldown swaps to m2, doubles the light to 2 * li
 * and flips one gatemain flag picked by col (0 red, 1 green, 2 blue, 3 yellow). Leaving starts a
 * two-second cooldown held in td; once it passes with ent clear, Update restores m1 and intensity
 * li.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class @switch : MonoBehaviour
{
	public Transform main;

	public int col;

	public Material m1;

	public Material m2;

	private float td;

	private bool ent;

	public int li = 1;

	public virtual void Update()
	{
		if (Time.time > td && !ent)
		{
			transform.renderer.material = m1;
			light.intensity = 1 * li;
		}
	}

	public virtual void OnTriggerEnter()
	{
		if (Time.time > td)
		{
			ent = true;
			transform.renderer.material = m2;
			light.intensity = 2 * li;
			if (col == 0)
			{
				RuntimeServices.SetProperty(main.GetComponent("gatemain"), "red", !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "red")));
			}
			if (col == 1)
			{
				RuntimeServices.SetProperty(main.GetComponent("gatemain"), "green", !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "green")));
			}
			if (col == 2)
			{
				RuntimeServices.SetProperty(main.GetComponent("gatemain"), "blue", !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "blue")));
			}
			if (col == 3)
			{
				RuntimeServices.SetProperty(main.GetComponent("gatemain"), "yellow", !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(main.GetComponent("gatemain"), "yellow")));
			}
		}
	}

	public virtual void OnTriggerExit()
	{
		if (Time.time > td && ent)
		{
			// Entries within these two seconds are ignored, so stepping straight back on does not
			// flip the flag again.
			td = Time.time + 2;
			ent = false;
		}
	}

	public virtual void Main()
	{
	}
}
