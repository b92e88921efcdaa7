/*
 * Holds the maze editor's state and drives its edit and test cycle. startmaze builds the block
 * grid and its wall ring. After that, each block click calls applytool, which changes the cell
 * codes only while not playing. OnGUI toolbars choose the tool, colour and gate state, and the
 * test button switches between editing and playing, spawning the player at the start cell. When
 * bend reports that the end was reached, canSave turns on and a save button appears. save then
 * writes the maze to PlayerPrefs and returns to scene 0.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class main : MonoBehaviour
{
  /// <summary>
  /// Tool index into toolbarStrings: 0 walls, 1 start, 2 end, 3 gate, 4 switch.
  /// </summary>
  public int tbi;
  /// <summary>
  /// Colour index into toolbarStrings2, used by the gate and switch tools.
  /// </summary>
  public int tbi2;
  public int tbi3;
  public string[] toolbarStrings;
  public string[] toolbarStrings2;
  public string[] toolbarStrings3;
  /// <summary>
  /// One string per row of space-separated single-character cell codes: 0 floor, 1 wall, 2 to 9
  /// gates, A to D switches. applytool and save split each row on spaces.
  /// </summary>
  public string[] maze;
  /// <summary>
  /// Start cell as {row, col}. The same pair also gives world x = col * 5 and z = row * -5.
  /// </summary>
  private int[] start;
  private int[] end;
  /// <summary>
  /// Stays false until startmaze runs, so OnGUI draws nothing while the size menu is up.
  /// </summary>
  private bool showTB;
  public Transform mBlock;
  public Transform st;
  public Transform en;
  /// <summary>
  /// Marker instances for start and end, moved by applytool when those cells change.
  /// </summary>
  private Transform ast;
  private Transform aen;
  public Transform wa;
  private Transform playerobj;
  public Transform playerprefab;
  public bool playing;
  /// <summary>
  /// Set only through addoption and cleared when returning to edit mode. It gates the save button.
  /// </summary>
  public bool canSave;
  private string helptext;
  private string testtext;
  /// <summary>
  /// The "open" and "closed" names line up with tbi3 values 0 and 1, which applytool adds to each
  /// gate colour's base code.
  /// </summary>
  public main()
  {
    this.toolbarStrings = new string[]{"walls", "start point", "end point", "gate", "switch"};
    this.toolbarStrings2 = new string[]{"red", "green", "blue", "yellow"};
    this.toolbarStrings3 = new string[]{"open", "closed"};
    this.start = new int[2];
    this.end = new int[2];
    this.helptext = string.Empty;
    this.testtext = string.Empty;
  }

  /// <summary>
  /// Builds a rows by columns grid with 5 units between cells; rows go down negative z, so cell
  /// (2,3) sits at x 15, z -10.
  /// </summary>
  public virtual void startmaze(int rows, int columns)
  {
    this.showTB = true;
    this.maze = new string[rows];
    for (int row = 0; row < rows; ++row)
    {
      string[] cells = new string[columns];
      for (int col = 0; col < columns; ++col)
      {
        // Every cell starts as open floor "0".
        cells[col] = "0";
        Transform blockObj = (Transform)UnityEngine.Object.Instantiate(this.mBlock, new Vector3(col * 5, 0, row * -5), Quaternion.identity);
        // The block and gate components are reached by name, so their fields are set through the
        // runtime's property setter.
        RuntimeServices.SetProperty(blockObj.GetComponent("block"), "row", row);
        RuntimeServices.SetProperty(blockObj.GetComponent("block"), "col", col);
        RuntimeServices.SetProperty(blockObj.GetComponent("gate"), "main", Camera.main.transform);
      }
      this.maze[row] = string.Join(" ", cells);
    }
    // Border walls at y 5. Rows -1 and rows get a full line including corners, and every other row
    // gets one wall at each end. A 10x10 grid gets 12 + 12 + 2 * 10 = 44 walls.
    for (int wallRow = -1; wallRow <= rows; ++wallRow)
    {
      if ((wallRow == -1) || (wallRow == rows))
      {
        for (int wallCol = -1; wallCol <= columns; ++wallCol)
          UnityEngine.Object.Instantiate(this.wa, new Vector3(wallCol * 5, 5, wallRow * -5), Quaternion.identity);
      }
      else
      {
        UnityEngine.Object.Instantiate(this.wa, new Vector3(-5, 5, wallRow * -5), Quaternion.identity);
        UnityEngine.Object.Instantiate(this.wa, new Vector3(columns * 5, 5, wallRow * -5), Quaternion.identity);
      }
    }
    // The start marker goes at cell (0,0), matching the zeroed start array.
    this.ast = (Transform)UnityEngine.Object.Instantiate(this.st, new Vector3(0, 5, 0), Quaternion.identity);
    this.start = new int[2];
    this.aen = (Transform)UnityEngine.Object.Instantiate(this.en, new Vector3((columns - 1) * 5, 5, (rows - 1) * -5), Quaternion.identity);
    // Giving bend this transform lets a player reaching the end call addoption here.
    RuntimeServices.SetProperty(this.aen.GetComponent("bend"), "mainobj", this.transform);
    // The end defaults to the bottom-right cell, e.g. {9, 9} for 10x10.
    this.end = new int[]{rows - 1, columns - 1};
  }

  public virtual string applytool(int row, int col)
  {
    // While playing, edits are refused and null is returned, so block changes nothing.
    if (!this.playing)
    {
      string[] cells = this.maze[row].Split(new char[]{' '});
      if (this.tbi == 0)
      {
        // Walls tool: a gate or switch code is reset to "0", a wall is toggled off, and floor
        // becomes a wall only if it is neither the start nor the end cell.
        if ((cells[col] != "1") && (cells[col] != "0"))
          cells[col] = "0";
        else if (cells[col] == "1")
          cells[col] = "0";
        else if ((this.start[0] != row) || (this.start[1] != col))
        {
          if ((this.end[0] != row) || (this.end[1] != col))
            cells[col] = "1";
        }
      }
      else if (this.tbi == 1)
      {
        // Start and end can only move onto open floor, and never onto each other's cell or their
        // own current cell.
        if (cells[col] == "0")
        {
          if ((this.start[0] != row) || (this.start[1] != col))
          {
            if ((this.end[0] != row) || (this.end[1] != col))
            {
              this.start = new int[]{row, col};
              this.ast.position = new Vector3(this.start[1] * 5, 5, this.start[0] * -5);
            }
          }
        }
      }
      else if (this.tbi == 2)
      {
        if (cells[col] == "0")
        {
          if ((this.start[0] != row) || (this.start[1] != col))
          {
            if ((this.end[0] != row) || (this.end[1] != col))
            {
              this.end = new int[]{row, col};
              this.aen.position = new Vector3(this.end[1] * 5, 5, this.end[0] * -5);
            }
          }
        }
      }
      else if (this.tbi == 3)
      {
        // Gate code = colour base + tbi3. Yellow closed is 8 + 1 = "9". A gate may replace a wall
        // or switch code, but never the start or end cell.
        if (this.tbi2 == 0)
        {
          if ((this.start[0] != row) || (this.start[1] != col))
          {
            if ((this.end[0] != row) || (this.end[1] != col))
            {
              cells[col] = string.Empty + (2 + this.tbi3);
            }
          }
        }
        else if (this.tbi2 == 1)
        {
          if ((this.start[0] != row) || (this.start[1] != col))
          {
            if ((this.end[0] != row) || (this.end[1] != col))
            {
              cells[col] = string.Empty + (4 + this.tbi3);
            }
          }
        }
        else if (this.tbi2 == 2)
        {
          if ((this.start[0] != row) || (this.start[1] != col))
          {
            if ((this.end[0] != row) || (this.end[1] != col))
            {
              cells[col] = string.Empty + (6 + this.tbi3);
            }
          }
        }
        else if (this.tbi2 == 3)
        {
          if ((this.start[0] != row) || (this.start[1] != col))
          {
            if ((this.end[0] != row) || (this.end[1] != col))
              cells[col] = string.Empty + (8 + this.tbi3);
          }
        }
      }
      else if ((this.tbi == 4) && (cells[col] == "0"))
      {
        if ((this.start[0] != row) || (this.start[1] != col))
        {
          if ((this.end[0] != row) || (this.end[1] != col))
          {
            if (this.tbi2 == 0)
              cells[col] = "A";
            else if (this.tbi2 == 1)
              cells[col] = "B";
            else if (this.tbi2 == 2)
              cells[col] = "C";
            else
              cells[col] = "D";
          }
        }
      }
      this.maze[row] = string.Join(" ", cells);
      // The new code is returned even when nothing changed, so block reapplies the visuals for the
      // current code.
      return cells[col];
    }
    return null;
  }

  public virtual void Update()
  {
    // The help line is rebuilt every frame from the toolbar indices. For example, tbi 3, tbi3 0
    // and tbi2 2 give "place an open blue gate.".
    if (this.tbi == 0)
      this.helptext = "place/remove a wall";
    else if (this.tbi == 1)
      this.helptext = "move start point";
    else if (this.tbi == 2)
      this.helptext = "move end point";
    else if (this.tbi == 3)
    {
      this.helptext = "place a";
      if (this.tbi3 == 0)
        this.helptext = this.helptext + "n open";
      if (this.tbi3 == 1)
        this.helptext = this.helptext + " closed";
      if (this.tbi2 == 0)
        this.helptext = this.helptext + " red";
      if (this.tbi2 == 1)
        this.helptext = this.helptext + " green";
      if (this.tbi2 == 2)
        this.helptext = this.helptext + " blue";
      if (this.tbi2 == 3)
        this.helptext = this.helptext + " yellow";
      this.helptext = this.helptext + " gate";
    }
    else if (this.tbi == 4)
    {
      this.helptext = "place a";
      if (this.tbi2 == 0)
        this.helptext = this.helptext + " red";
      if (this.tbi2 == 1)
        this.helptext = this.helptext + " green";
      if (this.tbi2 == 2)
        this.helptext = this.helptext + " blue";
      if (this.tbi2 == 3)
        this.helptext = this.helptext + " yellow";
      this.helptext = this.helptext + " switch";
    }
    this.helptext = this.helptext + ".";
    if (!this.playing)
      this.testtext = "test";
    else
      this.testtext = "edit";
  }

  public virtual void OnGUI()
  {
    // Nothing is drawn before startmaze has run.
    if (this.showTB)
    {
      if (!this.playing)
      {
        UnityEngine.GUI.Box(new Rect(0, 0, UnityEngine.Screen.width, 120), string.Empty);
        this.tbi = UnityEngine.GUI.Toolbar(new Rect(25, 25, 416, 20), this.tbi, this.toolbarStrings);
        // The colour row appears for the gate and switch tools, and the open/closed row only for
        // gates.
        if (this.tbi > 2)
        {
          this.tbi2 = UnityEngine.GUI.Toolbar(new Rect(25, 50, 250, 20), this.tbi2, this.toolbarStrings2);
          if (this.tbi == 3)
            this.tbi3 = UnityEngine.GUI.Toolbar(new Rect(25, 75, 250, 20), this.tbi3, this.toolbarStrings3);
        }
        UnityEngine.GUI.Label(new Rect(280, 50, UnityEngine.Screen.width - 395, 55), this.helptext);
      }
      if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width - 110, 25, 100, 20), this.testtext))
      {
        if (!this.playing)
        {
          this.playing = true;
          // "reset" is invoked by name on the camera's gatemain component both when entering and
          // when leaving play.
          UnityRuntimeServices.Invoke(UnityEngine.Camera.main.GetComponent("gatemain"), "reset", new object[0], typeof(MonoBehaviour));
          // The player spawns above the start cell using the same 5-unit spacing as the grid.
          this.playerobj = (Transform)UnityEngine.Object.Instantiate(this.playerprefab, new Vector3(this.start[1] * 5, 5, this.start[0] * -5), Quaternion.identity);
        }
        else
        {
          this.playing = false;
          // canSave is set only through bend, which destroys the Player-tagged object that touched
          // it, so the destroy here is skipped in that case.
          if (!this.canSave)
            UnityEngine.Object.Destroy(this.playerobj.gameObject);
          UnityRuntimeServices.Invoke(UnityEngine.Camera.main.GetComponent("gatemain"), "reset", new object[0], typeof(MonoBehaviour));
          this.canSave = false;
        }
      }
      if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width - 110, 75, 100, 20), "quit"))
        UnityEngine.Application.LoadLevel(0);
      // The save button covers the middle half of the screen and appears only after the end has
      // been reached.
      if (this.canSave && UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 2 - UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 2 - UnityEngine.Screen.height / 4, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2), "save"))
        this.save();
    }
  }

  public virtual void save()
  {
    // Format: start row, start col, end row, end col, then each row with its spaces removed,
    // joined by commas. A 2x3 maze with start (0,0) and end (1,2) gives "0,0,1,2,010,0A0". This
    // depends on every code being one character.
    string data = this.start[0] + "," + this.start[1] + "," + this.end[0] + "," + this.end[1] + ",";
    for (int i = 0; i < this.maze.Length; ++i)
    {
      string[] cells = this.maze[i].Split(new char[]{' '});
      data = data + string.Join(string.Empty, cells);
      if ((i + 1) != this.maze.Length)
        data = data + ",";
    }
    // Any earlier value under the "maze" key is overwritten.
    UnityEngine.PlayerPrefs.SetString("maze", data);
    UnityEngine.Application.LoadLevel(0);
  }

  public virtual void addoption()
  {
    this.canSave = true;
  }

  public virtual void Main()
  {
  }
}
