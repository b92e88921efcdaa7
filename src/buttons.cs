/*
 * Shows a small corner button while the cursor is unlocked, and otherwise a hint to press Escape.
 * The button reads "return", or "quit" when quitGame is set. Quitting opens a relative quit page,
 * and return loads scene 0.
 */
using UnityEngine;

[System.Serializable]
public class buttons : MonoBehaviour
{
  public bool quitGame;
  public string textval;
  private bool locked;
  public string full;
  public buttons()
  {
    this.textval = "return";
    this.full = "full";
  }

  public virtual void Update()
  {
    // locked copies Screen.lockCursor every frame, so OnGUI always chooses between the button and
    // the hint from the current cursor state.
    if (UnityEngine.Screen.lockCursor)
      this.locked = true;
    else
      this.locked = false;
    // Escape shows and unlocks the cursor, which brings the corner button back.
    if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
    {
      UnityEngine.Screen.showCursor = true;
      UnityEngine.Screen.lockCursor = false;
      this.locked = false;
    }
  }

  public virtual void OnGUI()
  {
    if (!this.locked)
    {
      if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width - 60, 40, 50, 20), this.textval))
      {
        if (this.quitGame)
          UnityEngine.Application.OpenURL("../../quit.html");
        else
          UnityEngine.Application.LoadLevel(0);
      }
    }
    else
      UnityEngine.GUI.Label(new Rect(UnityEngine.Screen.width / 2 - 100, 0, 200, 25), "Press Esc to unlock mouse");
  }

  public virtual void Main()
  {
    if (UnityEngine.Screen.fullScreen)
      this.full = "normal";
    else
      this.full = "full";
    if (this.quitGame)
      this.textval = "quit";
    if (UnityEngine.Screen.lockCursor)
      this.locked = true;
  }
}
