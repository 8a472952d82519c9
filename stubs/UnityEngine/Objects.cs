// Stand-in for the Unity engine (not Unity's code): objects, components, the hierarchy and the
// script base class, written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		/// <summary>
		/// Keeps the object's root (a component keeps its object) when a scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			// A component or child object here marks its root as kept, unlike Unity, which applies
			// DontDestroyOnLoad only to root objects and warns for others.
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.Root().keep = true;
		}

		/// <summary>
		/// The rotation argument is ignored here, unlike Unity, which applies it to the clone; the
		/// position is also set as the clone's localPosition.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject)original, position);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool live;
		internal bool keep;
		internal int born;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool register)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if(register)
				Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : class
		{
			foreach(Component c in components)
				if(c is T found)
					return found;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach(Component c in components)
				if(c.GetType().Name == type)
					return c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if(live && !Engine.loading && activeInHierarchy)
				Engine.Wake(c);
			return c;
		}

		/// <summary>
		/// Activating a live object wakes its scripts (Awake once, OnEnable each time); deactivating
		/// stops their coroutines.
		/// </summary>
		public void SetActive(bool value)
		{
			if(active == value)
				return;
			active = value;
			if(live && !Engine.loading)
				Engine.Activated(this, value);
		}

		public void SetActiveRecursively(bool value)
		{
			SetActive(value);
			foreach(Transform child in transform.children.ToArray())
				child.gameObject.SetActiveRecursively(value);
		}

		public void SendMessage(string methodName)
		{
			Engine.Send(this, methodName, null);
		}

		/// <summary>
		/// Finds a live, active object by name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach(GameObject go in Engine.live)
				if(!go.destroyed && go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		internal GameObject Root()
		{
			Transform t = transform;
			while(t.parent != null)
				t = t.parent;
			return t.gameObject;
		}
	}

	public class Component : Object
	{
		internal bool awake;
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		/// <summary>
		/// The engine's own per-frame work for this component (animators, particles).
		/// </summary>
		internal virtual void Tick(float deltaTime)
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartRoutine(this, routine);
		}

		/// <summary>
		/// Calls the named method after the delay, in scaled time.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(this, methodName, time);
		}
	}

	/// <summary>
	/// World position is the parent's position plus localPosition; parent rotation and scale are
	/// not applied.
	/// </summary>
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				SetParent(value);
				position = world;
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		internal void SetParent(Transform value)
		{
			if(parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if(value != null)
				value.children.Add(this);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal string method;
		internal double due;
		internal int after;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type argument is dropped here; in Unity the attribute makes the required component
		/// get added along with the script.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}
}
