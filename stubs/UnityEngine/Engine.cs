// Stand-in for the Unity engine's player loop, not the engine: the running scene, its frames, and
// the scenes, keys and clicks that the start gives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat = -1f;
		}

		const double FrameStep = 1.0 / 60;
		// Scene builders by name, for Application.LoadLevel.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		// The running scene's name.
		public static string scene;
		internal static string loading;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<Object> dying = new HashSet<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// A new run: nothing in the scene, time at 0, saved values gone.
		public static void Reset()
		{
			Clear();
			scenes.Clear();
			PlayerPrefs.ints.Clear();
			Time.now = 0;
			Time.timeScale = 1f;
			GUI.skin = null;
			quit = false;
		}

		static void Clear()
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			dying.Clear();
			invokes.Clear();
			touching.Clear();
			loading = null;
			Input.down.Clear();
			GUI.clicks.Clear();
			GUI.drawn.Clear();
		}

		public static void LoadNow(string name)
		{
			Clear();
			scene = name;
			scenes[name]();
		}

		// Keeps an object out of the running scene, as a prefab is: only its copies play.
		public static GameObject Prefab(GameObject g)
		{
			objects.Remove(g);
			return g;
		}

		public static void Press(KeyCode key)
		{
			Input.down.Add(key);
		}

		// Screen pixels from the top left.
		public static void Click(float x, float y)
		{
			GUI.clicks.Add((x, y));
		}

		public static IEnumerable<GameObject> Active()
		{
			return objects.Where(g => g.activeSelf).ToList();
		}

		// Messages reach the active objects of the running scene, destroyed ones too until the frame ends.
		static bool Live(GameObject g)
		{
			return g.activeSelf;
		}

		static void Call(MonoBehaviour b, string message, object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// A message goes to the started scripts of a live object.
		static void Send(GameObject g, string message, params object[] args)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (Live(g) && b.started)
					Call(b, message, args);
		}

		public static void Frame()
		{
			Time.now += FrameStep * Time.timeScale;
			foreach (GameObject g in objects.ToList())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
					if (!b.started && Live(g))
					{
						b.started = true;
						Call(b, "Start", null);
					}
			if (Time.timeScale != 0)
				Triggers();
			foreach (GameObject g in objects.ToList())
				Send(g, "Update");
			foreach (Invocation c in invokes.ToList())
				if (c.due <= Time.now + 1e-9 && !dying.Contains(c.target.gameObject))
				{
					if (c.repeat < 0)
						invokes.Remove(c);
					else
						c.due += c.repeat;
					Call(c.target, c.method, null);
				}
			// OnGUI runs once for the clicks, if any, then again to draw what the screen shows.
			for (int pass = GUI.clicks.Count > 0 ? 0 : 1; pass < 2; pass++)
			{
				GUI.drawn.Clear();
				foreach (GameObject g in objects.ToList())
					Send(g, "OnGUI");
				GUI.clicks.Clear();
			}
			EndFrame();
		}

		static void Triggers()
		{
			List<Collider> colliders = objects.Where(Live).Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
					{
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
					Send(a.gameObject, "OnTriggerStay", b);
					Send(b.gameObject, "OnTriggerStay", a);
				}
			touching = now;
		}

		static void Gone(Object o)
		{
			o.destroyed = true;
			invokes.RemoveAll(c => c.target == o || c.target.gameObject == o);
		}

		static void EndFrame()
		{
			foreach (Object o in dying)
			{
				if (o is GameObject g)
				{
					objects.Remove(g);
					g.components.ForEach(Gone);
				}
				else if (o is Component c)
					c.gameObject.components.Remove(c);
				Gone(o);
			}
			dying.Clear();
			Input.down.Clear();
			if (loading != null)
				LoadNow(loading);
		}
	}
}
