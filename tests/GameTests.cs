// Menu, builder and player, driven through host/'s scenes and commands as a player drives them.
using System.IO;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// The maze that the menu must have stored by the end of Start when no maze was stored; the
	/// first test compares against it, and PlayBuildsTheStoredMaze counts the walls, gates and
	/// switches that Play builds from it.
	/// </summary>
	const string Layout = "0,0,5,0,01A111C420,0100011110,0111035000,0000011110,110100B100,0171111101,0421000000,1111011110,000101A000,B100011111";

	/// <summary>
	/// Start points Engine.Out here, so this collects every log, refused step and level load of one
	/// test; Do returns its slices.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Each test starts the game anew, with no maze stored and the cursor free.
	/// </summary>
	public GameTests()
	{
		// PlayerPrefs and Screen are static and keep their values across tests in one run, so they
		// are reset before Start loads scene 0.
		PlayerPrefs.DeleteKey("maze");
		Screen.lockCursor = false;
		Screen.showCursor = true;
		Program.Start(output);
	}

	string Do(params string[] commands)
	{
		// Marks where this call's text begins, so the result holds only what these commands and
		// their frames wrote.
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands)
			Program.Command(command);
		return output.ToString().Substring(from);
	}

	static GameObject[] Named(string name)
	{
		return Engine.objects.Where(o => o.name == name).ToArray();
	}

	static GameObject At(int row, int col, string name)
	{
		// Turns a cell into the world point that host's pick uses: x is col * 5 and z is row * -5,
		// so row 1, col 3 is (15, y, -5) at any height; Single throws unless exactly one object of
		// that name stands there.
		return Named(name).Single(o => o.transform.position.x == col * 5 && o.transform.position.z == row * -5);
	}

	static string Cell(int row, int col)
	{
		// Reads the builder's own record of the cell from the camera's main script, so the builder
		// scene must be loaded; each row is split at spaces.
		return ((main)Camera.main.GetComponent("main")).maze[row].Split(' ')[col];
	}

	static bool Drawn(string text)
	{
		return GUI.drawn.Any(c => c.text == text);
	}

	[Fact]
	public void MenuStoresTheLayoutThenTheTypedMazeAndLoadsTheBuilder()
	{
		Assert.Equal(Layout, PlayerPrefs.GetString("maze", null));
		// No control has the text "350 572", so Click falls back to that point; the field there
		// takes the keyboard and receives the typed text in the next pass.
		Do("click clear", "click 350 572", "type 0,0,0,1,00");
		Assert.Equal("0,0,0,1,00", PlayerPrefs.GetString("maze", null));
		Assert.Contains("loaded level 2", Do("click build"));
	}

	[Fact]
	public void MenuQuitOpensTheQuitPage()
	{
		Assert.Contains("open ../../quit.html", Do("click quit"));
	}

	[Fact]
	public void SizeBuildsTheGridTheRingAndTheMarkers()
	{
		Do("click build", "click 10x10");
		Assert.Equal(100, Named("mBlock(Clone)").Length);
		Assert.Equal(44, Named("wa(Clone)").Length);
		Assert.Equal(new Vector3(0, 5, 0), Named("st(Clone)").Single().transform.position);
		Assert.Equal(new Vector3(45, 5, -45), Named("en(Clone)").Single().transform.position);
		Assert.False(Drawn("select maze size"));
	}

	[Fact]
	public void ToolsToggleWallsPlaceGatesAndNameTheTool()
	{
		// Picking row 1, col 4 twice sets the wall and then takes it off again, as the asserts
		// show.
		Do("click build", "click 10x10", "pick 1 3", "pick 1 4", "pick 1 4");
		Assert.Equal("1", Cell(1, 3));
		Assert.Equal("black", At(1, 3, "mBlock(Clone)").transform.renderer.material.mainTexture.name);
		Assert.Equal(5, At(1, 3, "mBlock(Clone)").transform.position.y);
		Assert.Equal("0", Cell(1, 4));
		Assert.Equal("white", At(1, 4, "mBlock(Clone)").transform.renderer.material.mainTexture.name);
		Do("click gate", "click blue", "click closed", "pick 2 2");
		Assert.Equal("7", Cell(2, 2));
		Assert.Equal("blue", At(2, 2, "mBlock(Clone)").transform.renderer.material.mainTexture.name);
		Assert.Equal("white", At(2, 3, "mBlock(Clone)").transform.renderer.material.mainTexture.name);
		Assert.True(Drawn("place a closed blue gate."));
		Do("click switch", "click yellow");
		Assert.True(Drawn("place a yellow switch."));
	}

	[Fact]
	public void ToolsRefuseTheStartAndEndCellsAndKeepSwitchesAndTheStartOffWalls()
	{
		Do("click build", "click 10x10", "pick 0 0", "pick 9 9", "pick 1 1");
		Do("click gate", "pick 0 0", "click switch", "pick 9 9", "pick 1 1", "pick 2 2");
		Do("click start point", "pick 1 1", "click end point", "pick 0 0");
		Assert.Equal("0", Cell(0, 0));
		Assert.Equal("0", Cell(9, 9));
		Assert.Equal("1", Cell(1, 1));
		Assert.Equal("A", Cell(2, 2));
		// Row 2, col 2 gives x 10 and z -10; the switch stands at height 3.5 rather than on a
		// wall.
		Assert.Equal(new Vector3(10, 3.5f, -10), Named("red switch(Clone)").Single().transform.position);
		Assert.Equal(new Vector3(0, 5, 0), Named("st(Clone)").Single().transform.position);
		Assert.Equal(new Vector3(45, 5, -45), Named("en(Clone)").Single().transform.position);
	}

	[Fact]
	public void TestPlayFollowsTheSwitchesAndReachesTheEnd()
	{
		Do("click build", "click 10x10", "click end point", "pick 2 0", "click gate", "click closed", "pick 1 0");
		Do("click switch", "pick 0 1", "click test");
		Assert.Equal(new Vector3(0, 5, 0), Named("player(Clone)").Single().transform.position);
		// The closed gate at row 1, col 0 is solid and within 5 units of the target cell, so Step
		// refuses the move and the player stays put.
		Assert.Contains("step refused", Do("walk s"));
		// This step onto the switch at row 0, col 1 reaches its trigger, and the gate at row 1,
		// col 0 sinks to height 0.
		Do("walk e");
		Assert.Equal(0, At(1, 0, "mBlock(Clone)").transform.position.y);
		Do("walk w", "walk s", "walk s");
		Assert.Empty(Named("player(Clone)"));
		Assert.True(Drawn("save"));
		Do("click edit");
		Assert.True(Drawn("test"));
		Assert.Equal(5, At(1, 0, "mBlock(Clone)").transform.position.y);
	}

	[Fact]
	public void SaveStoresTheMazeThatTheMenuShowsAndPlays()
	{
		Do("click build", "click 10x10", "click start point", "pick 0 2", "click end point", "pick 0 1", "click walls", "pick 1 0");
		Do("click test", "walk w", "click save");
		string saved = "0,2,0,1,0000000000,1000000000," + string.Join(",", Enumerable.Repeat("0000000000", 8));
		Assert.Equal(saved, PlayerPrefs.GetString("maze", null));
		Assert.True(Drawn(saved));
		Do("click play");
		// The start at col 2 gives x 10, the end at col 1 gives x 5, and the one wall at row 1,
		// col 0 gives z -5.
		Assert.Equal(new Vector3(10, 5, 0), Named("player(Clone)").Single().transform.position);
		Assert.Equal(new Vector3(5, 5, 0), Named("end(Clone)").Single().transform.position);
		Assert.Equal(new Vector3(0, 5, -5), Named("mazeBlock(Clone)").Single().transform.position);
	}

	[Fact]
	public void CameraMovesWithTheArrowsWithinTheMaze()
	{
		// Each key is held only for its given number of frames; Release comes before the extra
		// drawing frame, so that frame does not move the camera. Moving right clamps x at 50.
		Do("click build", "click 10x10", "key RightArrow 60", "key DownArrow 3");
		Assert.Equal(50, Camera.main.transform.position.x);
		// Checked to three decimal places, since the steps are summed in float.
		Assert.Equal(-3, Camera.main.transform.position.z, 3);
		Do("key UpArrow 20");
		Assert.Equal(5, Camera.main.transform.position.z);
	}

	[Fact]
	public void PlayBuildsTheStoredMaze()
	{
		Do("click play");
		Assert.Equal(44, Named("mazeBlock(Clone)").Length);
		Assert.Equal(new Vector3(0, 5, 0), Named("player(Clone)").Single().transform.position);
		Assert.Equal(new Vector3(0, 5, -25), Named("end(Clone)").Single().transform.position);
		GameObject blueGate = At(5, 2, "blue gate(Clone)");
		// The gate's field is read by name through the late-bound runtime; 7 is the code that the
		// builder test stores for a closed blue gate.
		Assert.Equal(7, RuntimeServices.GetProperty(blueGate.transform.GetComponent("gate"), "gc"));
		Assert.Equal(5, blueGate.transform.position.y);
		Assert.Equal(new Vector3(30, 3.5f, 0), Named("blue switch(Clone)").Single().transform.position);
		Assert.Equal(7, Engine.objects.Count(o => o.transform.GetComponent("gate") != null));
		Assert.Equal(5, Engine.objects.Count(o => o.transform.GetComponent("switch") != null));
	}

	[Fact]
	public void SwitchesToggleTheirGatesOnceAWhileAndTheEndFreesTheCursor()
	{
		Do("click clear", "click 350 572", "type 0,0,0,3,0A302", "click play");
		Assert.Equal(5, At(0, 2, "red gate(Clone)").transform.position.y);
		Assert.Equal(0, At(0, 4, "red gate(Clone)").transform.position.y);
		// These steps go onto the switch, off it, and onto it again, yet they leave the two red
		// gates swapped only once.
		Do("walk e", "walk w", "walk e");
		Assert.Equal(0, At(0, 2, "red gate(Clone)").transform.position.y);
		Assert.Equal(5, At(0, 4, "red gate(Clone)").transform.position.y);
		Assert.False(Screen.showCursor);
		// Two more steps reach the end, whose script loads the menu and frees the cursor.
		Assert.Contains("loaded level 0", Do("walk e", "walk e"));
		Assert.True(Screen.showCursor);
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void ReturnWaitsForEscapeThenLoadsTheMenu()
	{
		Do("click play");
		Assert.True(Drawn("Press Esc to unlock mouse"));
		Assert.False(Drawn("return"));
		// Escape is down for the command's single frame only; after that, the return button
		// appears.
		Do("key Escape");
		Assert.True(Screen.showCursor);
		Assert.False(Screen.lockCursor);
		Assert.Contains("loaded level 0", Do("click return"));
	}
}
