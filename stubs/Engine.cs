// Stand-in for the Unity player's own loop, which cannot be had here: it holds the loaded scene,
// sends the scripts their messages by name, runs frames with a fixed time step, loads levels at a
// frame's end and steps the player through the colliders. host/ drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Where Debug.Log, OpenURL, refused steps, loaded levels and the scripts' exceptions are
		/// written.
		/// </summary>
		public static TextWriter Out = Console.Out;

		/// <summary>
		/// Each level's set-up, as its scene file would hold it.
		/// </summary>
		public static Action[] levels;

		/// <summary>
		/// The loaded scene's objects; prefabs stand outside it and never run.
		/// </summary>
		public static List<GameObject> objects = new List<GameObject>();

		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		internal static int level = -1;

		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// The scene's objects go, the level's set-up runs, then each script gets Main.
		/// </summary>
		public static void Load(int index)
		{
			foreach (GameObject gameObject in objects)
				gameObject.destroyed = true;
			objects.Clear();
			levels[index]();
			SendAll(Scripts(), "Main");
			Out.WriteLine("loaded level " + index);
		}

		/// <summary>
		/// One frame: Start for new scripts, FixedUpdate, Update, one OnGUI pass, then the fixed time
		/// step and any level load.
		/// </summary>
		public static void Frame()
		{
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				Send(script, "Start");
			}
			SendAll(scripts, "FixedUpdate");
			SendAll(scripts, "Update");
			GUI.Begin();
			SendAll(scripts, "OnGUI");
			GUI.End();
			down.Clear();
			Time.time += 0.02f;
			if (level < 0)
				return;
			int next = level;
			level = -1;
			Load(next);
		}

		public static void Click(float x, float y)
		{
			GUI.click = (x, y);
		}

		public static void Type(string text)
		{
			GUI.typed = text;
		}

		/// <summary>
		/// The key is held from the next frame on, and down in that frame alone.
		/// </summary>
		public static void Press(KeyCode key)
		{
			held.Add(key);
			down.Add(key);
		}

		public static void Release()
		{
			held.Clear();
		}

		/// <summary>
		/// Every collider is a 5-unit cube: the mover's step is refused when it would touch a solid
		/// one; then the triggers it left get OnTriggerExit and those it reached OnTriggerEnter.
		/// </summary>
		public static void Step(Transform mover, Vector3 by)
		{
			Collider self = mover.gameObject.Get<Collider>();
			Vector3 to = mover.position + by;
			List<Collider> after = Touching(self, to).ToList();
			if (after.Any(c => !c.isTrigger))
			{
				Out.WriteLine("step refused");
				return;
			}
			List<Collider> before = Touching(self, mover.position).Where(c => c.isTrigger).ToList();
			mover.position = to;
			foreach (Collider left in before.Except(after))
				SendAll(left.gameObject, "OnTriggerExit", self);
			foreach (Collider reached in after.Except(before))
				SendAll(reached.gameObject, "OnTriggerEnter", self);
		}

		/// <summary>
		/// A click from the camera above: OnMouseDown goes to the highest solid collider over the point;
		/// rays pass through triggers.
		/// </summary>
		public static void MouseDown(Vector3 point)
		{
			Collider hit = Colliders().Where(c => !c.isTrigger && Math.Abs(c.transform.position.x - point.x) < 2.5f && Math.Abs(c.transform.position.z - point.z) < 2.5f)
				.OrderByDescending(c => c.transform.position.y).FirstOrDefault();
			if (hit != null)
				SendAll(hit.gameObject, "OnMouseDown");
		}

		/// <summary>
		/// Calls the named method of the script, public or not; a message the script lacks is passed
		/// over, and what the script throws is written out, as Unity logs it, and the frame goes on.
		/// </summary>
		internal static void Send(MonoBehaviour script, string message, params object[] args)
		{
			if (script.destroyed || script.gameObject.destroyed)
				return;
			Type type = script.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == message && m.GetParameters().Length <= args.Length)
					.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				messages[(type, message)] = method;
			}
			try
			{
				method?.Invoke(script, args.Take(method.GetParameters().Length).ToArray());
			}
			catch (TargetInvocationException e)
			{
				Out.WriteLine("exception in " + type.Name + "." + message + ": " + e.InnerException.Message);
			}
		}

		static void SendAll(List<MonoBehaviour> scripts, string message, params object[] args)
		{
			foreach (MonoBehaviour script in scripts)
				Send(script, message, args);
		}

		internal static void SendAll(GameObject target, string message, params object[] args)
		{
			SendAll(target.components.OfType<MonoBehaviour>().ToList(), message, args);
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static IEnumerable<Collider> Colliders()
		{
			return objects.Select(o => o.Get<Collider>()).Where(c => c != null).ToList();
		}

		static IEnumerable<Collider> Touching(Collider self, Vector3 at)
		{
			return Colliders().Where(c => c != self && Math.Abs(c.transform.position.x - at.x) < 5 && Math.Abs(c.transform.position.y - at.y) < 5 && Math.Abs(c.transform.position.z - at.z) < 5);
		}
	}
}
