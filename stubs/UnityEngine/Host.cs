// Stand-in for the Unity engine: its player loop, time and touch input. Host is the stand-in's own
// class, not Unity API: the example and the tests use it to do what the engine and the device do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60f;
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static bool loaded;
		internal static double time;
		static List<Action> later = new List<Action>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>
		/// Loads the scene built so far: every active object wakes, then every one starts.
		/// </summary>
		public static void Load()
		{
			loaded = true;
			foreach (GameObject go in Objects.ToArray())
			{
				Wake(go);
			}
			StartPending();
		}

		/// <summary>
		/// Runs one frame of 1/60 s.
		/// </summary>
		public static void Frame()
		{
			time += FrameTime;
			foreach (Action action in later.ToArray())
			{
				later.Remove(action);
				action();
			}
			StartPending();
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (behaviour.enabled && behaviour.started) Call(behaviour, "Update");
			}
			foreach (MonoBehaviour behaviour in AwakeBehaviours())
			{
				foreach (MonoBehaviour.Invocation invocation in behaviour.invocations.ToArray())
				{
					while (behaviour.invocations.Contains(invocation) && invocation.next <= time + 1e-6)
					{
						invocation.next += invocation.rate;
						if (invocation.rate <= 0) behaviour.invocations.Remove(invocation);
						Call(behaviour, invocation.method);
					}
				}
			}
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
			{
				body.transform.position += (Vector3)(body.velocity * FrameTime);
			}
			if (Input.touch.phase == TouchPhase.Began) Input.touch.phase = TouchPhase.Stationary;
			if (Input.touch.phase == TouchPhase.Ended) Input.touchCount = 0;
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		/// <summary>
		/// A finger touches (down) or lifts (up) at height y, for one frame.
		/// </summary>
		public static void Touch(bool down, float y)
		{
			Input.touchCount = 1;
			Input.touch.phase = down ? TouchPhase.Began : TouchPhase.Ended;
			Input.touch.position = new Vector2(Screen.width / 2, y);
			Input.mousePosition = Input.touch.position;
			Frame();
		}

		public static void Focus(bool focus)
		{
			foreach (GameObject go in Objects.Where(o => o.activeInHierarchy).ToArray())
			{
				go.SendMessage("OnApplicationFocus", focus);
			}
		}

		/// <summary>
		/// What the physics engine reports when an object enters a trigger.
		/// </summary>
		public static void Trigger(GameObject entering, GameObject trigger)
		{
			entering.SendMessage("OnTriggerEnter2D", trigger.GetComponent<Collider2D>());
		}

		/// <summary>
		/// Runs an action before the next frame's scripts, as a device's service answers.
		/// </summary>
		public static void Later(Action action)
		{
			later.Add(action);
		}

		/// <summary>
		/// Ends the game as Unity does on quit: the prefs are saved, then the scene is cleared.
		/// </summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			Clear();
		}

		/// <summary>
		/// Empties the scene (each awake behaviour gets OnDestroy); prefs not saved are lost, as when the game is killed.
		/// </summary>
		public static void Clear()
		{
			foreach (MonoBehaviour behaviour in AwakeBehaviours())
			{
				Call(behaviour, "OnDestroy");
			}
			Objects.Clear();
			later.Clear();
			loaded = false;
			time = 0;
			Input.touchCount = 0;
			PlayerPrefs.Reload();
		}

		/// <summary>
		/// Once the scene is loaded, wakes the behaviours not yet awake of an active object and its active children.
		/// </summary>
		internal static void Wake(GameObject root)
		{
			if (!loaded) return;
			foreach (MonoBehaviour behaviour in root.GetComponentsInChildren<MonoBehaviour>())
			{
				if (behaviour.awoken) continue;
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
		}

		/// <summary>
		/// Every behaviour that has woken, on active and inactive objects.
		/// </summary>
		static MonoBehaviour[] AwakeBehaviours()
		{
			return Objects.SelectMany(go => go.Components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToArray();
		}

		static void StartPending()
		{
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (behaviour.started || !behaviour.enabled) continue;
				behaviour.started = true;
				Call(behaviour, "Start");
			}
		}

		/// <summary>
		/// Calls a method found by name, private ones and those of base classes too.
		/// </summary>
		internal static bool Call(MonoBehaviour target, string name, params object[] args)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name, args.Length), out MethodInfo method))
			{
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type t = type; method == null && t != null; t = t.BaseType)
				{
					method = t.GetMethods(flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				}
				methods[(type, name, args.Length)] = method;
			}
			if (method == null) return false;
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Throw(e.InnerException);
			}
			return true;
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Host.time; } }
		public static float deltaTime { get { return Host.FrameTime; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// One finger at most; the mouse position follows it, as on touch devices.
	/// </summary>
	public static class Input
	{
		internal static Touch touch;
		public static int touchCount { get; internal set; }
		public static Vector3 mousePosition { get; internal set; }

		public static Touch GetTouch(int index)
		{
			return touch;
		}
	}
}
