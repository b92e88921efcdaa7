// Stand-in for Unity's objects and components, which cannot be had here: only the members that
// src/ and host/ call, doing the work that the engine would.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>
		/// Copies the prefab, each component with its field values, into the loaded scene, and returns
		/// the copy of what was passed.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components.Skip(1))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				// Each renderer's material is its own, so retexturing one copy leaves the others.
				if (clone is Renderer renderer && renderer.material != null)
					renderer.material = (Material)renderer.material.MemberwiseClone();
				copy.components.Add(clone);
			}
			Engine.SendAll(copy, "Main");
			return original == source ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// Takes a GameObject out of the scene, or a component off its object.
		/// </summary>
		public static void Destroy(Object target)
		{
			target.destroyed = true;
			if (target is GameObject gameObject)
				Engine.objects.Remove(gameObject);
			else
				((Component)target).gameObject.components.Remove((Component)target);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public Transform transform;

		internal List<Component> components = new List<Component>();

		/// <summary>
		/// A new object stands in the loaded scene, as in Unity.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal T Get<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public Renderer renderer => gameObject.Get<Renderer>();

		public Light light => gameObject.Get<Light>();

		/// <summary>
		/// The object's component whose class has that name.
		/// </summary>
		public Component GetComponent(string type)
		{
			return gameObject.components.Find(c => c.GetType().Name == type);
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	/// <summary>
	/// A blank placeholder, known by its name alone.
	/// </summary>
	public class Texture2D : Object
	{
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The camera of the scene's object tagged "MainCamera".
		/// </summary>
		public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.Get<Camera>()).FirstOrDefault(c => c != null);
	}
}
