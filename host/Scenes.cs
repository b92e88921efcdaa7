// The three scenes, as Unity's scene files would hold them: each level's objects with their
// components and fields, and the prefabs that the scripts are handed. Textures and materials are
// blank placeholders named for what they show.
using UnityEngine;

public static class Scenes
{
	static readonly string[] colours = { "red", "green", "blue", "yellow" };

	/// <summary>
	/// Scene 0: the menu, whose button quits.
	/// </summary>
	public static void Menu()
	{
		GameObject camera = MainCamera();
		camera.AddComponent<menu>();
		camera.AddComponent<buttons>().quitGame = true;
	}

	/// <summary>
	/// Scene 1: the stored maze, built by mazeSpawner, with the return button.
	/// </summary>
	public static void Play()
	{
		MainCamera().AddComponent<gatemain>();
		mazeSpawner spawner = new GameObject("maze").AddComponent<mazeSpawner>();
		spawner.mazeBlock = Wall("mazeBlock");
		GameObject goal = Trigger(Prefab("end"));
		goal.AddComponent<end>();
		spawner.end = goal.transform;
		spawner.play = Player();
		spawner.rg = Gate(0);
		spawner.gg = Gate(1);
		spawner.bg = Gate(2);
		spawner.yg = Gate(3);
		spawner.rs = Switch(0);
		spawner.gs = Switch(1);
		spawner.bs = Switch(2);
		spawner.ys = Switch(3);
		new GameObject("buttons").AddComponent<buttons>();
		// The first-person player holds the mouse: the cursor starts locked and hidden.
		Screen.lockCursor = true;
		Screen.showCursor = false;
	}

	/// <summary>
	/// Scene 2: the builder, its camera looking straight down, so that its own y axis is world z.
	/// </summary>
	public static void Build()
	{
		GameObject camera = MainCamera();
		camera.transform.position = new Vector3(0, 60, 0);
		camera.transform.rotation = Quaternion.AngleAxis(90, new Vector3(1, 0, 0));
		main builder = camera.AddComponent<main>();
		camera.AddComponent<sizeselect>();
		camera.AddComponent<movecam>();
		camera.AddComponent<gatemain>();
		GameObject cell = Paint(Solid(Prefab("mBlock")), "white");
		block tile = cell.AddComponent<block>();
		tile.blackt = Texture("black");
		tile.whitet = Texture("white");
		tile.rg = Texture("red");
		tile.gg = Texture("green");
		tile.bg = Texture("blue");
		tile.yg = Texture("yellow");
		tile.rs = Switch(0);
		tile.gs = Switch(1);
		tile.bs = Switch(2);
		tile.ys = Switch(3);
		cell.AddComponent<gate>();
		builder.mBlock = cell.transform;
		builder.st = Prefab("st").transform;
		GameObject goal = Trigger(Prefab("en"));
		goal.AddComponent<bend>();
		builder.en = goal.transform;
		builder.wa = Wall("wa");
		builder.playerprefab = Player();
	}

	static GameObject MainCamera()
	{
		GameObject camera = new GameObject("camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>
	/// A template outside the scene: it never runs, and Instantiate copies it in.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		Engine.objects.Remove(prefab);
		return prefab;
	}

	static GameObject Solid(GameObject prefab)
	{
		prefab.AddComponent<Collider>();
		return prefab;
	}

	static GameObject Trigger(GameObject prefab)
	{
		prefab.AddComponent<Collider>().isTrigger = true;
		return prefab;
	}

	static GameObject Paint(GameObject prefab, string texture)
	{
		prefab.AddComponent<Renderer>().material = Placeholder(texture);
		return prefab;
	}

	static Material Placeholder(string texture)
	{
		return new Material { name = texture, mainTexture = Texture(texture) };
	}

	static Texture2D Texture(string name)
	{
		return new Texture2D { name = name };
	}

	static Transform Wall(string name)
	{
		return Paint(Solid(Prefab(name)), "black").transform;
	}

	static Transform Player()
	{
		GameObject player = Solid(Prefab("player"));
		player.tag = "Player";
		return player.transform;
	}

	static Transform Gate(int col)
	{
		GameObject prefab = Paint(Solid(Prefab(colours[col] + " gate")), colours[col]);
		prefab.AddComponent<gate>();
		return prefab.transform;
	}

	/// <summary>
	/// A switch of colour col: idle material m1, pressed m2, a light and a trigger.
	/// </summary>
	static Transform Switch(int col)
	{
		GameObject prefab = Trigger(Paint(Prefab(colours[col] + " switch"), colours[col]));
		@switch control = prefab.AddComponent<@switch>();
		control.col = col;
		control.m1 = prefab.transform.renderer.material;
		control.m2 = Placeholder("pressed " + colours[col]);
		prefab.AddComponent<Light>();
		return prefab.transform;
	}
}
