/*
 * When an object tagged Player enters this trigger, it calls addoption on mainobj's main component
 * and destroys that object.
 */
using UnityEngine;

[System.Serializable]
public class bend : MonoBehaviour
{
  public Transform mainobj;
  public bend()
  {
  }

  public virtual void OnTriggerEnter(Collider c)
  {
    if (c.gameObject.tag == "Player")
    {
      ((main)mainobj.GetComponent("main")).addoption();
      UnityEngine.Object.Destroy(c.gameObject);
    }
  }

  public virtual void Main()
  {
  }
}
