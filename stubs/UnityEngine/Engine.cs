// Stand-in for the Unity engine (not Unity's code): the frame loop, the messages it sends to
// scripts by name, coroutines, Invoke, 2D triggers, Instantiate, Destroy and scene loading. The
// player registers the scene builders and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// One frame is 1/60 s of unscaled time.
		/// </summary>
		public const double FrameTime = 1.0 / 60.0;
		public static Action<string> Output = Console.WriteLine;
		public static int Errors;

		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static bool loading;
		internal static double time;
		internal static int frame;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static string nextLevel;

		/// <summary>
		/// A fresh start: no objects, scenes, time, input or cached preferences; Random seeded.
		/// </summary>
		public static void Reset(int seed)
		{
			live.Clear();
			scenes.Clear();
			doomed.Clear();
			routines.Clear();
			touching.Clear();
			nextLevel = null;
			loading = false;
			time = 0;
			frame = 0;
			Errors = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Input.Clear();
			PlayerPrefs.Reload();
			AudioSource.pending.Clear();
			Random.Seed(seed);
			Application.loadedLevelName = "";
			Application.quitRequested = false;
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>
		/// Live objects, in the order they were made.
		/// </summary>
		public static IEnumerable<GameObject> Objects()
		{
			foreach(GameObject go in live.ToArray())
				if(!go.destroyed)
					yield return go;
		}

		/// <summary>
		/// Turns an object built by a scene builder into an asset (a prefab): it gets no messages
		/// until Instantiate clones it.
		/// </summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.live = false;
			live.Remove(go);
			foreach(Transform child in go.transform.children)
				MakePrefab(child.gameObject);
			return go;
		}

		/// <summary>
		/// Loads the scene now: every object not kept is dropped and the builder runs; then the new
		/// objects wake.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach(GameObject go in live.ToArray())
				if(!go.Root().keep)
					Kill(go);
			Application.loadedLevelName = name;
			Output("scene " + name + " loaded");
			int first = live.Count;
			loading = true;
			scenes[name]();
			loading = false;
			foreach(GameObject go in live.GetRange(first, live.Count - first))
				if(go.transform.parent == null)
					Activated(go, true);
		}

		/// <summary>
		/// One frame: Start for scripts not yet started, Update, then while time runs FixedUpdate and
		/// the trigger checks; the engine's components, coroutines and Invoke; then Destroy and
		/// LoadLevel take effect.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = (float)(FrameTime * Time.timeScale);
			time += FrameTime * Time.timeScale;
			foreach(MonoBehaviour b in Scripts())
				if(!b.started && Running(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			foreach(MonoBehaviour b in Scripts())
				if(b.started && Running(b))
					Call(b, "Update", null);
			if(Time.timeScale > 0)
			{
				foreach(MonoBehaviour b in Scripts())
					if(b.started && Running(b))
						Call(b, "FixedUpdate", null);
				Triggers();
			}
			foreach(GameObject go in Objects())
				if(go.activeInHierarchy)
					foreach(Component c in go.components.ToArray())
						c.Tick(Time.deltaTime);
			foreach(Coroutine r in routines.ToArray())
				if(frame >= r.after && time + 1e-6 >= r.due)
					Resume(r);
			AudioSource.Announce();
			Input.EndFrame();
			foreach(Object obj in doomed.ToArray())
				Kill(obj);
			doomed.Clear();
			if(nextLevel != null)
			{
				string name = nextLevel;
				nextLevel = null;
				LoadLevel(name);
			}
		}

		internal static void RequestLevel(string name)
		{
			nextLevel = name;
		}

		internal static void Register(GameObject go)
		{
			go.live = true;
			go.born = frame;
			live.Add(go);
		}

		internal static void Destroy(Object obj)
		{
			if(obj != null && !doomed.Contains(obj))
				doomed.Add(obj);
		}

		static void Kill(Object obj)
		{
			if(obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = (GameObject)obj;
			go.transform.SetParent(null);
			Drop(go);
		}

		static void Drop(GameObject go)
		{
			go.destroyed = true;
			go.live = false;
			live.Remove(go);
			foreach(Component c in go.components)
				c.destroyed = true;
			foreach(Transform child in go.transform.children.ToArray())
				Drop(child.gameObject);
		}

		/// <summary>
		/// Awake once, then OnEnable, for each script of an object that has become active, and its
		/// active children; a deactivated object's coroutines stop.
		/// </summary>
		internal static void Activated(GameObject go, bool active)
		{
			if(!active)
			{
				routines.RemoveAll(r => r.body != null && !r.owner.gameObject.activeInHierarchy);
				return;
			}
			if(!go.activeInHierarchy)
				return;
			foreach(Component c in go.components.ToArray())
				Wake(c);
			foreach(Transform child in go.transform.children.ToArray())
				Activated(child.gameObject, true);
		}

		internal static void Wake(Component c)
		{
			if(!c.awake)
			{
				c.awake = true;
				Call(c, "Awake", null);
			}
			Call(c, "OnEnable", null);
		}

		/// <summary>
		/// Clones the object with its children and components. Fields that point into the original
		/// point into the clone; arrays and collections are copied.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3 position)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			foreach(KeyValuePair<Object, Object> pair in map)
				if(pair.Key is Component from && !(from is Transform))
					for(Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
						foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(pair.Value, Remap(f.GetValue(from), map));
			copy.transform.localPosition = position;
			copy.name = original.name + "(Clone)";
			foreach(Object obj in map.Keys)
				if(obj is GameObject go)
					Register((GameObject)map[go]);
			Activated(copy, true);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name, false);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copy.transform.SetParent(parent);
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach(Component c in original.components)
				if(!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					n.gameObject = copy;
					copy.components.Add(n);
					map[c] = n;
				}
			foreach(Transform child in original.transform.children)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if(value is Object obj && map.TryGetValue(obj, out Object found))
				return found;
			if(value is Array array)
			{
				Array copy = (Array)array.Clone();
				if(copy is Object[] objects)
					for(int i = 0; i < objects.Length; i++)
						objects[i] = (Object)Remap(objects[i], map);
				return copy;
			}
			if(value is ICollection)
				return Activator.CreateInstance(value.GetType(), value);
			return value;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach(GameObject go in live)
				if(go.activeInHierarchy)
					foreach(Component c in go.components)
						if(c is MonoBehaviour b)
							list.Add(b);
			return list;
		}

		static bool Running(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Circles in x and y: the first overlapping step sends OnTriggerEnter2D to both sides, later
		/// ones OnTriggerStay2D. Objects made this frame are not checked yet.
		/// </summary>
		static void Triggers()
		{
			List<Collider2D> colliders = new List<Collider2D>();
			foreach(GameObject go in live)
			{
				Collider2D c = go.GetComponent<Collider2D>();
				if(c != null && go.born < frame && Running(c))
					colliders.Add(c);
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for(int i = 0; i < colliders.Count; i++)
				for(int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position;
					if(d.x * d.x + d.y * d.y > (a.radius + b.radius) * (a.radius + b.radius))
						continue;
					now.Add((a, b));
					string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					Send(a.gameObject, message, b);
					Send(b.gameObject, message, a);
				}
			touching = now;
		}

		/// <summary>
		/// Calls the named method, public or private, on every script of the object.
		/// </summary>
		internal static void Send(GameObject go, string method, object arg)
		{
			foreach(Component c in go.components.ToArray())
				if(!c.destroyed && c is MonoBehaviour)
					Call(c, method, arg);
		}

		/// <summary>
		/// Sends a message to every live, active object (OnApplicationPause).
		/// </summary>
		public static void Broadcast(string method, object arg)
		{
			foreach(GameObject go in Objects())
				if(go.activeInHierarchy)
					Send(go, method, arg);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if(methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			for(Type t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if(m.Name == name && m.GetParameters().Length <= 1)
						found = m;
			methods[(type, name)] = found;
			return found;
		}

		internal static void Call(Component c, string name, object arg)
		{
			MethodInfo m = Method(c.GetType(), name);
			if(m == null)
				return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch(TargetInvocationException e)
			{
				Errors++;
				Output("error in " + c.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Coroutine r = new Coroutine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
			return r;
		}

		internal static void Schedule(MonoBehaviour owner, string method, float delay)
		{
			routines.Add(new Coroutine { owner = owner, method = method, due = time + delay, after = frame + 1 });
		}

		/// <summary>
		/// Runs a coroutine to its next yield (WaitForSeconds waits in scaled time, anything else a
		/// frame), or an Invoke once. Those of destroyed or inactive objects are dropped.
		/// </summary>
		static void Resume(Coroutine r)
		{
			routines.Remove(r);
			if(r.owner.destroyed || (r.body != null && !r.owner.gameObject.activeInHierarchy))
				return;
			if(r.method != null)
			{
				Call(r.owner, r.method, null);
				return;
			}
			try
			{
				if(!r.body.MoveNext())
					return;
			}
			catch(Exception e)
			{
				Errors++;
				Output("error in " + r.owner.GetType().Name + " coroutine: " + e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = wait != null ? time + wait.seconds : 0;
			r.after = wait != null ? frame : frame + 1;
			routines.Add(r);
		}
	}
}
