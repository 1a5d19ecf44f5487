// Stand-in for the Unity engine (Unity is not rebuilt here): objects, components, messages and
// the frame loop, with only the members that the project's files call. Engine is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<string> log = new List<string> ();
		public static readonly List<string> screen = new List<string> ();
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static readonly List<IEnumerator> coroutines = new List<IEnumerator> ();

		// Loads an empty scene: the objects of the last one are destroyed.
		public static void Reset ()
		{
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				o.components.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			invokes.Clear ();
			coroutines.Clear ();
			log.Clear ();
			Time.time = 0;
			Application.openedURL = Application.loadedLevel = null;
			Application.quitting = false;
		}

		// One frame in Unity's order. A click is handled in an event pass of OnGUI, then the
		// repaint pass draws the screen.
		public static void Frame ((float x, float y)? click, params KeyCode[] keys_up)
		{
			Input.keys_up = keys_up;
			List<Component> all = objects.SelectMany (o => o.components).ToList ();
			// Awake runs here at the first frame after AddComponent, while Unity calls it inside
			// AddComponent, so fields set just after AddComponent, like main_menu's skin, are
			// already in place when Awake runs.
			foreach (Component c in all.Where (c => !c.awake))
			{
				c.awake = true;
				Call (c, "Awake");
			}
			foreach (Component c in all.Where (c => !c.started))
			{
				c.started = true;
				Call (c, "Start");
			}
			foreach (var i in invokes.Where (i => i.time <= Time.time).ToList ())
			{
				invokes.Remove (i);
				Call (i.target, i.method);
			}
			all.ForEach (c => Call (c, "Update"));
			step_coroutines (false);
			if (click != null)
			{
				on_gui (all, click);
			}
			screen.Clear ();
			on_gui (all, null);
			step_coroutines (true);
			Input.keys_up = new KeyCode[0];
		}

		static void on_gui (List<Component> all, (float x, float y)? click)
		{
			GUI.click = click;
			foreach (Component c in all)
			{
				GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (1, 1, 1));
				Call (c, "OnGUI");
			}
		}

		static void step_coroutines (bool end_of_frame)
		{
			foreach (IEnumerator routine in coroutines.Where (r => r.Current is WaitForEndOfFrame == end_of_frame).ToList ())
			{
				if (!routine.MoveNext ())
				{
					coroutines.Remove (routine);
				}
			}
		}

		// Calls a message by its name, private methods too; false when the target has none.
		internal static bool Call (object target, string method)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			m?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
			return m != null;
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object FindObjectOfType (Type type)
		{
			return Engine.objects.SelectMany (o => o.components).FirstOrDefault (type.IsInstanceOfType);
		}

		// As in Unity, a destroyed object equals null.
		static bool alive (Object o) => !ReferenceEquals (o, null) && !o.destroyed;
		public static bool operator == (Object a, Object b) => alive (a) || alive (b) ? ReferenceEquals (a, b) : true;
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => base.Equals (o);
		public override int GetHashCode () => base.GetHashCode ();
	}

	public class Component : Object
	{
		internal bool awake, started;
		public GameObject gameObject { get; internal set; }
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		public void SendMessage (string method) => gameObject.SendMessage (method);
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message) => Debug.Log (message);
		public void Invoke (string method, float time) => Engine.invokes.Add ((this, method, Time.time + time));
		public void CancelInvoke (string method) => Engine.invokes.RemoveAll (i => i.target == this && i.method == method);

		// The first step runs at once, the others in later frames.
		public void StartCoroutine (IEnumerator routine)
		{
			// Unlike Unity, which returns a Coroutine, nothing is returned, and any yielded value
			// other than WaitForEndOfFrame resumes after the next frame's Update calls.
			if (routine.MoveNext ())
			{
				Engine.coroutines.Add (routine);
			}
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this, name = name };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string method, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			components.ForEach (c => received |= Engine.Call (c, method));
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError ("SendMessage " + method + " has no receiver!");
			}
		}

		/// <summary>
		/// Any tag string is accepted here; Unity throws for a tag not defined in its tag manager.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.Find (o => o.tag == tag);
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Unlike Unity, only logs; nothing is played.
		/// </summary>
		public void Play () => Debug.Log ("AudioSource.Play on " + name);
	}

	public static class Time
	{
		// Advanced by the host.
		public static float time;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static KeyCode[] keys_up = new KeyCode[0];
		public static bool GetKeyUp (KeyCode key) => keys_up.Contains (key);
	}

	public static class Debug
	{
		public static void Log (object message) => Engine.log.Add (message.ToString ());
		public static void LogError (object message) => Engine.log.Add ("Error: " + message);
	}
}
