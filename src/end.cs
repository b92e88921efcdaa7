/*
 * When an object tagged Player enters this trigger, frees and shows the cursor and loads scene 0.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class end : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider c)
	{
		if (c.gameObject.tag == "Player")
		{
			Screen.showCursor = true;
			Screen.lockCursor = false;
			Application.LoadLevel(0);
		}
	}

	public virtual void Main()
	{
	}
}
