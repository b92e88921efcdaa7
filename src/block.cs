/*
 * Each grid cell passes mouse clicks to main.applytool along with its own row and col, which
 * main.startmaze set on it by property name. It then restyles itself from the cell code that comes
 * back. "0" and "1" give open floor or a raised wall. "A" to "D" spawn a coloured switch prefab
 * above the cell. "2" to "9" turn the gate component on and pick a colour texture. The spawned
 * switch is kept in ns so that the next click with a result can remove it before the cell is
 * restyled.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class block : MonoBehaviour
{
  public int row;
  public int col;
  public Texture2D blackt;
  public Texture2D whitet;
  public Texture2D rg;
  public Texture2D gg;
  public Texture2D bg;
  public Texture2D yg;
  public Transform rs;
  public Transform gs;
  public Transform bs;
  public Transform ys;
  /// <summary>
  /// The switch instance spawned on this cell. It is destroyed on the next non-null click result,
  /// so repeated clicks do not stack switches.
  /// </summary>
  private Transform ns;
  public block()
  {
  }

  public virtual void OnMouseDown()
  {
    // main.applytool applies the current tool to this cell and returns the cell's new code, or null
    // while playing; null matches no branch below, and the old switch is kept.
    string result = ((main)Camera.main.transform.GetComponent("main")).applytool(row, col);
    Debug.Log(result);
    // Any non-null result removes the old switch, even one that only repaints the cell or raises a
    // wall. Switch codes therefore survive only while the tool keeps returning them.
    if ((ns != null) && (result != null))
      UnityEngine.Object.Destroy(ns.gameObject);
    // "1" is a wall: black texture, raised to y 5. "0" is floor: white texture, at y 0. Both clear
    // the gate component's "on" flag, and the method returns before the later checks.
    if (result == "0" || result == "1")
    {
      RuntimeServices.SetProperty(this.transform.GetComponent("gate"), "on", false);
      if (result == "1")
      {
        this.renderer.material.mainTexture = blackt;
        Vector3 position = this.transform.position;
        position.y = 5;
        this.transform.position = position;
      }
      else
      {
        this.renderer.material.mainTexture = whitet;
        Vector3 position = this.transform.position;
        position.y = 0;
        this.transform.position = position;
      }
      return;
    }
    // Switch codes "A" to "D" pick rs, gs, bs and ys in that order, matching main's colour index
    // tbi2 from 0 to 3. The prefab is placed at this cell's x and z at height 3.5. Its switch
    // component gets the camera transform as "main" and an "li" of 0, and its light starts at
    // intensity 0.
    if (result == "A")
    {
      Vector3 position = this.transform.position;
      position.y = 0;
      this.transform.position = position;
      this.ns = ((Transform)UnityEngine.Object.Instantiate(this.rs, new Vector3(this.transform.position.x, 3.5f, this.transform.position.z), Quaternion.identity));
      RuntimeServices.SetProperty(this.ns.GetComponent("switch"), "main", Camera.main.transform);
      RuntimeServices.SetProperty(this.ns.GetComponent("switch"), "li", 0);
      this.ns.light.intensity = 0.0f;
      RuntimeServices.SetProperty(this.transform.GetComponent("gate"), "on", false);
      this.renderer.material.mainTexture = whitet;
    }
    else if (result == "B")
    {
      Vector3 position = this.transform.position;
      position.y = 0;
      this.transform.position = position;
      this.ns = ((Transform)UnityEngine.Object.Instantiate(this.gs, new Vector3(this.transform.position.x, 3.5f, this.transform.position.z), Quaternion.identity));
      RuntimeServices.SetProperty(this.ns.GetComponent("switch"), "main", Camera.main.transform);
      RuntimeServices.SetProperty(this.ns.GetComponent("switch"), "li", 0);
      this.ns.light.intensity = 0.0f;
      RuntimeServices.SetProperty(this.transform.GetComponent("gate"), "on", false);
      this.renderer.material.mainTexture = whitet;
    }
    else if (result == "C")
    {
      Vector3 position = this.transform.position;
      position.y = 0;
      this.transform.position = position;
      this.ns = ((Transform)UnityEngine.Object.Instantiate(this.bs, new Vector3(this.transform.position.x, 3.5f, this.transform.position.z), Quaternion.identity));
      RuntimeServices.SetProperty(this.ns.GetComponent("switch"), "main", Camera.main.transform);
      RuntimeServices.SetProperty(this.ns.GetComponent("switch"), "li", 0);
      this.ns.light.intensity = 0.0f;
      RuntimeServices.SetProperty(this.transform.GetComponent("gate"), "on", false);
      this.renderer.material.mainTexture = whitet;
    }
    else if (result == "D")
    {
      Vector3 position = this.transform.position;
      position.y = 0;
      this.transform.position = position;
      this.ns = ((Transform)UnityEngine.Object.Instantiate(this.ys, new Vector3(this.transform.position.x, 3.5f, this.transform.position.z), Quaternion.identity));
      RuntimeServices.SetProperty(this.ns.GetComponent("switch"), "main", Camera.main.transform);
      RuntimeServices.SetProperty(this.ns.GetComponent("switch"), "li", 0);
      this.ns.light.intensity = 0.0f;
      RuntimeServices.SetProperty(this.transform.GetComponent("gate"), "on", false);
      this.renderer.material.mainTexture = whitet;
    }
    else if (result == "2" || result == "3" || result == "4" || result == "5" || result == "6" || result == "7" || result == "8" || result == "9")
    {
      RuntimeServices.SetProperty(this.transform.GetComponent("gate"), "on", true);
      RuntimeServices.SetProperty(this.transform.GetComponent("gate"), "gc", int.Parse(result));
      if (result == "2" || result == "3")
        this.renderer.material.mainTexture = rg;
      else if (result == "4" || result == "5")
        this.renderer.material.mainTexture = gg;
      else if (result == "6" || result == "7")
        this.renderer.material.mainTexture = bg;
      else if (result == "8" || result == "9")
        this.renderer.material.mainTexture = yg;
    }
  }

  public virtual void Main()
  {
  }
}
