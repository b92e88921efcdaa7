/*
 * Draws the maze size menu. Each button calls startmaze(n, n) on the main component of the same
 * object and sets msize on movecam to n * 5, matching the 5-unit cell spacing, so 10x10 gives 50.
 * It then destroys this component, which removes the menu and stops startmaze from being called a
 * second time.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class sizeselect : MonoBehaviour
{
  public sizeselect()
  {
  }

  public virtual void OnGUI()
  {
    UnityEngine.GUI.Box(new Rect(0, UnityEngine.Screen.height / 2 - 40, UnityEngine.Screen.width, 60), "select maze size");
    // The five buttons sit 120 pixels apart around the screen centre: 100-pixel buttons with
    // 20-pixel gaps, from -290 to +190.
    if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 2 - 290, UnityEngine.Screen.height / 2 - 15, 100, 30), "10x10"))
    {
      ((main)this.transform.GetComponent("main")).startmaze(10, 10);
      RuntimeServices.SetProperty(this.transform.GetComponent("movecam"), "msize", 50);
      // Destroying only this component leaves main and movecam running on the same object.
      UnityEngine.Object.Destroy(this);
    }
    if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 2 - 170, UnityEngine.Screen.height / 2 - 15, 100, 30), "20x20"))
    {
      ((main)this.transform.GetComponent("main")).startmaze(20, 20);
      RuntimeServices.SetProperty(this.transform.GetComponent("movecam"), "msize", 100);
      UnityEngine.Object.Destroy(this);
    }
    if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 2 - 50, UnityEngine.Screen.height / 2 - 15, 100, 30), "30x30"))
    {
      ((main)this.transform.GetComponent("main")).startmaze(30, 30);
      RuntimeServices.SetProperty(this.transform.GetComponent("movecam"), "msize", 150);
      UnityEngine.Object.Destroy(this);
    }
    if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 2 + 70, UnityEngine.Screen.height / 2 - 15, 100, 30), "40x40"))
    {
      ((main)this.transform.GetComponent("main")).startmaze(40, 40);
      RuntimeServices.SetProperty(this.transform.GetComponent("movecam"), "msize", 200);
      UnityEngine.Object.Destroy(this);
    }
    if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 2 + 190, UnityEngine.Screen.height / 2 - 15, 100, 30), "50x50"))
    {
      ((main)this.transform.GetComponent("main")).startmaze(50, 50);
      RuntimeServices.SetProperty(this.transform.GetComponent("movecam"), "msize", 250);
      UnityEngine.Object.Destroy(this);
    }
  }

  public virtual void Main()
  {
  }
}
