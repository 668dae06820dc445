// Stand-in for the Unity engine, not the engine: objects, components and the scripts' base class.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False for null or destroyed, as in the engine.
		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		// Copies a GameObject with its components into the running scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			// The copy keeps the source's name, while Unity adds "(Clone)" to it; a component
			// passed as original fails the cast, whereas Unity would copy its object.
			GameObject copy = new GameObject(source.name, true);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			foreach (Component c in source.components)
				copy.components.Add(c.CopyFor(copy));
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.dying.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object", false)
		{
		}

		internal GameObject(string name, bool copy)
		{
			this.name = name;
			if (!copy)
				transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(g => g.activeSelf && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(g => g.activeSelf && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CopyFor(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Rotate(Vector3 degrees)
		{
			rotation = rotation * Quaternion.Euler(degrees.x, degrees.y, degrees.z);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		internal override Component CopyFor(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.CopyFor(owner);
			c.started = false;
			return c;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.now + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.now + time, repeat = repeatRate });
		}
	}

	// A trigger box of 1 unit a side around its object's position.
	public class Collider : Component
	{
		/// <summary>
		/// Any two overlapping colliders raise trigger messages here, with no Rigidbody or trigger
		/// flag needed, unlike Unity.
		/// </summary>
		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position;
			return System.Math.Abs(d.x) < 1f && System.Math.Abs(d.y) < 1f && System.Math.Abs(d.z) < 1f;
		}
	}

	public class Animation : Component
	{
		public string playingClip { get; private set; }

		public void CrossFade(string animation)
		{
			playingClip = animation;
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// Without a clip, isPlaying stays true once set, whereas in Unity it turns false when
			// the clip ends.
			isPlaying = true;
		}
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = g.GetComponent<Camera>();
					if (camera)
						return camera;
				}
				return null;
			}
		}
	}

	// Blank placeholder for art.
	public class Texture : Object
	{
	}
}
