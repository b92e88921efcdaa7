using Boo.Lang;
using Boo.Lang.Runtime;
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

	/// <summary>
	/// Builds the maze: fields 0 to 3 are start row, start col, end row and end col, and the rows
	/// follow from mstart, one character a cell.
	/// </summary>
	public virtual void Main()
	{
		// The tutorial plays sMaze as it stands; otherwise the maze that the menu or the builder
		// stored.
		maze = (tutorial ? sMaze : PlayerPrefs.GetString("maze", string.Empty)).Split(',');
		spawn = new Vector3(si.x + int.Parse(maze[1]) * 5, spawn.y, si.z + int.Parse(maze[0]) * -5);
		UnityEngine.Object.Instantiate(play, spawn, Quaternion.identity);
		UnityEngine.Object.Instantiate(end, new Vector3(int.Parse(maze[3]) * 5, 5, int.Parse(maze[2]) * -5) + si, Quaternion.identity);
		for (int row = 0; row < maze.Length - mstart; row++)
		{
			for (int col = 0; col < maze[mstart + row].Length; col++)
			{
				// Each cell stands where the builder puts it, x = col*5 and z = row*-5, moved by si.
				Vector3 position = new Vector3(col * 5, 5, row * -5) + si;
				char cell = maze[mstart + row][col];
				if (cell == '1')
				{
					UnityEngine.Object.Instantiate(mazeBlock, position, Quaternion.identity);
				}
				else if (cell >= '2' && cell <= '9')
				{
					// 2/3 red, 4/5 green, 6/7 blue, 8/9 yellow; gate.Update raises or lowers it.
					Transform gateObj = (Transform)UnityEngine.Object.Instantiate(new Transform[] { rg, gg, bg, yg }[(cell - '2') / 2], position, Quaternion.identity);
					RuntimeServices.SetProperty(gateObj.GetComponent("gate"), "gc", cell - '0');
					RuntimeServices.SetProperty(gateObj.GetComponent("gate"), "main", Camera.main.transform);
				}
				else if (cell >= 'A' && cell <= 'D')
				{
					position.y = 3.5f;
					Transform switchObj = (Transform)UnityEngine.Object.Instantiate(new Transform[] { rs, gs, bs, ys }[cell - 'A'], position, Quaternion.identity);
					RuntimeServices.SetProperty(switchObj.GetComponent("switch"), "main", Camera.main.transform);
				}
			}
		}
	}
}
