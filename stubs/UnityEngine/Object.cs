// Stand-in for the Unity engine (a host these machines lack): the object model that src/ calls.
// GameObjects live in one scene list; messages (Awake, Start, Update, ...) are delivered by Host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Host.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.Components.OfType<T>()).ToArray();
		}

		// Only a render texture holds anything to free here (RenderTexture.allocated).
		public static void Destroy(Object obj)
		{
			if (obj is RenderTexture) RenderTexture.allocated--;
		}

		// Everything is kept until Host.Clear; there is no other scene to load.
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Invocation> invocations = new List<Invocation>();

		internal class Invocation
		{
			public string method;
			public double next;
			public float rate;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invocations.Add(new Invocation { method = methodName, next = Host.time + time, rate = repeatRate });
		}

		public void CancelInvoke()
		{
			invocations.Clear();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		internal List<Component> Components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Host.Objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			Components.Add(component);
			Host.Wake(this);
			return component;
		}

		public T GetComponent<T>()
		{
			return Components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return new T[0];
			}
			return Components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Host.Wake(this);
		}

		public static GameObject Find(string name)
		{
			return Host.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method on every MonoBehaviour of this object that has one taking as many arguments.
		/// </summary>
		public bool SendMessage(string methodName, params object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in Components.OfType<MonoBehaviour>().ToArray())
			{
				received |= Host.Call(behaviour, methodName, args);
			}
			return received;
		}
	}

	/// <summary>
	/// Positions and angles are world values: a parent's move does not carry its children.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform m_Parent;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (m_Parent != null) m_Parent.children.Remove(this);
				m_Parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>
		/// Finds a descendant by a path of names such as "A/B", inactive ones too.
		/// </summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				found = found?.children.FirstOrDefault(c => c.name == part);
			}
			return found;
		}

		public void Rotate(Vector3 axis, float angle)
		{
			Rotate(axis.x * angle, axis.y * angle, axis.z * angle);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = new Vector3(Wrap(eulerAngles.x + xAngle), Wrap(eulerAngles.y + yAngle), Wrap(eulerAngles.z + zAngle));
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}
	}
}
