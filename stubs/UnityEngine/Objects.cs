// Stand-in for the Unity engine: objects, components and their life cycle, as the game's scripts
// use them. Not Unity's code: a small replacement that lets the scripts run under the host example.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// GameObjects register themselves in Engine.scene and keep their Transform as the first
	/// component. Each MonoBehaviour wakes once, when its object becomes active in the hierarchy.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>A GameObject is copied with new components of the same types (their own
		/// field initialisers run) and the public fields copied, as Unity copies serialized fields.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject prefab = original as GameObject;
			// Anything but a GameObject comes back as the same instance, and a GameObject is
			// copied without its children, where Unity clones both.
			if (prefab == null)
				return original;
			GameObject copy = new GameObject(prefab.name + "(Clone)", prefab.activeSelf);
			copy.transform.position = prefab.transform.position;
			foreach (Component c in prefab.components)
			{
				if (c is Transform)
					continue;
				Component n = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(n, f.GetValue(c));
			}
			copy.AwakeAll();
			return copy;
		}

		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				// Removal is immediate and calls nothing on the scripts, where Unity destroys
				// after the current Update loop and calls OnDestroy.
				Engine.scene.Remove(go);
				Engine.kept.Remove(go);
			}
			else if (obj is Component)
				((Component)obj).gameObject.components.Remove((Component)obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (Engine.scene.Remove(go))
				Engine.kept.Add(go);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.AllObjects().Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active;

		public GameObject(string name) : this(name, true) { }

		/// <summary>For the host: an object made inactive from the start, as a scene can hold it.</summary>
		public GameObject(string name, bool active)
		{
			this.name = name;
			this.active = active;
			Attach(new Transform());
			Engine.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy)
				AwakeAll();
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = (T)Attach(new T());
			AwakeAll();
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.AllObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Awake, once, for each component of this object and its active children.</summary>
		internal void AwakeAll()
		{
			if (Engine.building || !activeInHierarchy)
				return;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.awoken)
				{
					mb.awoken = true;
					Engine.Call(mb, "Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.AwakeAll();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity's property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;

		public Vector3 position { get; set; }

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null)
					mParent.children.Remove(this);
				mParent = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		/// <summary>A direct child by name, active or not.</summary>
		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(t => t.gameObject.name == name);
		}
	}

	public class Material
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		readonly Material mMaterial = new Material();
		public Material material { get { return mMaterial; } }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement { }
}
