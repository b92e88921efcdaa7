// The start: plays the Unity player's part on the console. It loads scene 0, then reads commands
// from standard input to its end (README.md lists them) and prints, after each, the controls drawn
// in the last frame, with the lines that the game wrote meanwhile.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	static readonly Vector3[] steps = { new Vector3(0, 0, 5), new Vector3(5, 0, 0), new Vector3(0, 0, -5), new Vector3(-5, 0, 0) };

	public static void Main()
	{
		Start(Console.Out);
		for (string line; (line = Console.ReadLine()) != null;)
			Command(line);
	}

	/// <summary>
	/// Loads scene 0 and runs its first frame.
	/// </summary>
	public static void Start(TextWriter output)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Out = output;
		Engine.levels = new Action[] { Scenes.Menu, Scenes.Play, Scenes.Build };
		Engine.Load(0);
		Engine.Frame();
		Print();
	}

	/// <summary>
	/// Runs one command and its frames, then one frame more, which draws what the command changed or
	/// the level that it loaded.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : string.Empty;
		string[] args = rest.Split(' ');
		int frames = 1;
		if (words[0] == string.Empty)
			return;
		try
		{
			switch (words[0])
			{
				case "click":
					Click(rest, args);
					break;
				case "type":
					Engine.Type(rest);
					break;
				case "key":
					Engine.Press(Enum.Parse<KeyCode>(args[0]));
					frames = args.Length > 1 ? int.Parse(args[1]) : 1;
					break;
				case "pick":
					Engine.MouseDown(new Vector3(int.Parse(args[1]) * 5, 0, int.Parse(args[0]) * -5));
					break;
				case "walk":
					Walk(steps["nesw".IndexOf(rest[0])]);
					break;
				case "wait":
					frames = (int)Math.Round(float.Parse(rest) / 0.02f);
					break;
				case "look":
					break;
				default:
					Engine.Out.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			Engine.Out.WriteLine("bad command: " + line);
		}
		for (int frame = 0; frame < frames; frame++)
			Engine.Frame();
		Engine.Release();
		Engine.Frame();
		if (words[0] == "look")
		{
			foreach (GameObject o in Engine.objects)
				Engine.Out.WriteLine(o.name + " " + o.transform.position + " " + o.transform.renderer?.material?.mainTexture?.name);
		}
		Print();
	}

	/// <summary>
	/// Clicks the centre of the drawn control with that text, else the point X Y.
	/// </summary>
	static void Click(string label, string[] point)
	{
		Control control = GUI.drawn.Find(c => c.text == label);
		if (control != null)
			Engine.Click(control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
		else if (point.Length == 2 && float.TryParse(point[0], out float x) && float.TryParse(point[1], out float y))
			Engine.Click(x, y);
		else
			Engine.Out.WriteLine("no control: " + label);
	}

	/// <summary>
	/// Steps the player one cell; n is row - 1.
	/// </summary>
	static void Walk(Vector3 step)
	{
		GameObject player = Engine.objects.Find(o => o.tag == "Player");
		if (player == null)
			Engine.Out.WriteLine("no player");
		else
			Engine.Step(player.transform, step);
	}

	static void Print()
	{
		foreach (Control c in GUI.drawn)
			Engine.Out.WriteLine($"{c.kind} \"{c.text}\"{(c.selected ? "*" : string.Empty)} {c.rect.x},{c.rect.y} {c.rect.width}x{c.rect.height}");
		Engine.Out.WriteLine();
	}
}
