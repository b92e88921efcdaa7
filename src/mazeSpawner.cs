using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class mazeSpawner : MonoBehaviour
{
	public bool tutorial;

	public string sMaze;

	public Transform mazeBlock;

	public Transform end;

	private Vector3 spawn = new Vector3(0, 5, 0);

	private string[] maze;

	public Transform play;

	/// <summary>
	/// si and mstart are read by the maze builder; mstart defaults to 4.
	/// </summary>
	public Vector3 si = new Vector3(0, 0, 0);

	public int mstart = 4;

	/// <summary>
	/// The g/r/b/y prefixes match the green, red, blue and yellow flags in gatemain.
	/// </summary>
	public Transform gg;

	public Transform rg;

	public Transform bg;

	public Transform yg;

	public Transform gs;

	public Transform rs;

	public Transform bs;

	public Transform ys;

	public virtual void Main()
	{
	}
}
