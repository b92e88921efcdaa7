/*
 * Menu scene that seeds the stored maze string on start, then draws play and build buttons loading
 * scenes 1 and 2, a text field editing the stored maze directly, and a clear button deleting it.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class menu : MonoBehaviour
{
	public virtual void Start()
	{
		// Writes the stored value back, or the default layout when the key is absent.
		PlayerPrefs.SetString("maze", PlayerPrefs.GetString("maze", "0,0,5,0,01A111C420,0100011110,0111035000,0000011110,110100B100,0171111101,0421000000,1111011110,000101A000,B100011111"));
		if (PlayerPrefs.GetString("maze", string.Empty) == string.Empty)
		{
			PlayerPrefs.SetString("maze", "0,0,5,0,01A111C420,0100011110,0111035000,0000011110,110100B100,0171111101,0421000000,1111011110,000101A000,B100011111");
		}
	}

	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 50, 60, 25), "play"))
			Application.LoadLevel(1);
		if (GUI.Button(new Rect(Screen.width / 2 - 30, Screen.height / 2 + 25, 60, 25), "build"))
			Application.LoadLevel(2);
		PlayerPrefs.SetString("maze", GUI.TextField(new Rect(5, Screen.height - 40, Screen.width - 110, 25), PlayerPrefs.GetString("maze", string.Empty)));
		if (GUI.Button(new Rect(Screen.width - 105, Screen.height - 40, 100, 25), "clear"))
			PlayerPrefs.DeleteKey("maze");
	}

	public virtual void Main()
	{
	}
}
