// Stand-in for Unity's services, which cannot be had here: time, input, screen, stored keys, the
// application, the log and the immediate-mode GUI, with only the members that src/ and host/ call.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Each frame adds a fixed 0.02 s.
		/// </summary>
		public static float time;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Out.WriteLine("log " + message);
		}
	}

	public enum KeyCode
	{
		Escape,
		LeftArrow,
		RightArrow,
		UpArrow,
		DownArrow
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.down.Contains(key);
		}

		/// <summary>
		/// +1 or -1 while the right or left arrow is held ("Horizontal"), up or down ("Vertical").
		/// </summary>
		public static float GetAxisRaw(string axis)
		{
			if (axis == "Horizontal")
				return Held(KeyCode.RightArrow) - Held(KeyCode.LeftArrow);
			if (axis == "Vertical")
				return Held(KeyCode.UpArrow) - Held(KeyCode.DownArrow);
			return 0;
		}

		static float Held(KeyCode key)
		{
			return Engine.held.Contains(key) ? 1 : 0;
		}
	}

	public static class Screen
	{
		public static int width = 800;

		public static int height = 600;

		public static bool lockCursor;

		public static bool showCursor = true;

		public static bool fullScreen;
	}

	/// <summary>
	/// Keys are kept for the whole run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> keys = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue)
		{
			return keys.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			keys[key] = value;
		}

		public static void DeleteKey(string key)
		{
			keys.Remove(key);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Takes effect at the frame's end.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.level = index;
		}

		public static void OpenURL(string url)
		{
			Engine.Out.WriteLine("open " + url);
		}
	}

	/// <summary>
	/// A control drawn in the last OnGUI pass; a toolbar is drawn as its segments.
	/// </summary>
	public record Control(string kind, string text, Rect rect, bool selected);

	/// <summary>
	/// Records what each pass draws. A click goes to the first Button, Toolbar segment or TextField
	/// whose rect holds it; a clicked TextField holds the keyboard until a click elsewhere, and typed
	/// text is added to it in the next pass.
	/// </summary>
	public static class GUI
	{
		public static readonly List<Control> drawn = new List<Control>();

		internal static (float x, float y)? click;

		internal static string typed;

		static Rect? keyboard;

		internal static void Begin()
		{
			drawn.Clear();
			if (click != null)
				keyboard = null;
		}

		internal static void End()
		{
			click = null;
			typed = null;
		}

		public static void Box(Rect position, string text)
		{
			drawn.Add(new Control("box", text, position, false));
		}

		public static void Label(Rect position, string text)
		{
			drawn.Add(new Control("label", text, position, false));
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add(new Control("button", text, position, false));
			return Take(position);
		}

		public static int Toolbar(Rect position, int selected, string[] texts)
		{
			float width = position.width / texts.Length;
			for (int i = 0; i < texts.Length; i++)
			{
				if (Take(new Rect(position.x + i * width, position.y, width, position.height)))
					selected = i;
			}
			for (int i = 0; i < texts.Length; i++)
				drawn.Add(new Control("toolbar", texts[i], new Rect(position.x + i * width, position.y, width, position.height), i == selected));
			return selected;
		}

		public static string TextField(Rect position, string text)
		{
			if (Take(position))
				keyboard = position;
			if (keyboard == position && typed != null)
			{
				text += typed;
				typed = null;
			}
			drawn.Add(new Control("field", text, position, false));
			return text;
		}

		static bool Take(Rect position)
		{
			if (click == null || !position.Contains(click.Value))
				return false;
			click = null;
			return true;
		}
	}
}
