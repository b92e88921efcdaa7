/*
 * Holds the four colour flags that switches toggle and gates read by name; reset clears all four.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class gatemain : MonoBehaviour
{
	public bool red;

	public bool green;

	public bool blue;

	public bool yellow;

	public virtual void reset()
	{
		red = false;
		blue = false;
		green = false;
		yellow = false;
	}

	public virtual void Main()
	{
	}
}
