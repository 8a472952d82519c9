// Stand-in for the Unity engine (not Unity's code): the built-in components the game's scripts use.
// Nothing is drawn or heard; audio prints what plays.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material ownMaterial;

		/// <summary>
		/// Each renderer has its own material.
		/// </summary>
		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Rigidbody2D : Component
	{
		public bool sleeping;

		public void Sleep()
		{
			sleeping = true;
		}

		public void WakeUp()
		{
			sleeping = false;
		}
	}

	/// <summary>
	/// A circle of the given radius in world units around the object's position.
	/// </summary>
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
	}

	/// <summary>
	/// An orthographic camera filling the screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach(GameObject go in Engine.Objects())
					if(go.tag == "MainCamera" && go.activeInHierarchy)
						return go.camera;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = orthographicSize;
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x / Screen.width * 2 - 1) * halfWidth,
			                   centre.y + (position.y / Screen.height * 2 - 1) * halfHeight,
			                   centre.z + position.z);
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Plays nothing: a sound prints "sound NAME" unless muted; looping music prints its clip and
	/// whether it is muted at the end of the frame in which it was played or its mute changed.
	/// </summary>
	public class AudioSource : Behaviour
	{
		internal static readonly List<AudioSource> pending = new List<AudioSource>();
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool loop;
		public float volume = 1;
		public bool isPlaying;
		bool muted;

		public bool mute
		{
			get { return muted; }
			set
			{
				if(muted != value && isPlaying && loop)
					pending.Add(this);
				muted = value;
			}
		}

		public void Play()
		{
			isPlaying = true;
			if(loop)
				pending.Add(this);
			else if(!muted)
				Debug.Log("sound " + ClipName(clip));
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if(!muted)
				Debug.Log("sound " + ClipName(oneShot));
		}

		static string ClipName(AudioClip c)
		{
			return c == null ? "(none)" : c.name;
		}

		internal static void Announce()
		{
			List<AudioSource> seen = new List<AudioSource>();
			foreach(AudioSource s in pending)
				if(!seen.Contains(s))
				{
					seen.Add(s);
					Debug.Log("music " + ClipName(s.clip) + (s.muted ? " muted" : " on"));
				}
			pending.Clear();
		}
	}

	/// <summary>
	/// Keeps speed and parameters. A clip registered by the player plays while its parameter is
	/// true or not zero, advancing by scaled time times speed, and at its end sends its event to
	/// the object once; it rearms when the parameter is cleared.
	/// </summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		Hashtable parameters = new Hashtable();
		List<Clip> clips = new List<Clip>();

		class Clip
		{
			public string parameter;
			public float length;
			public string endEvent;
			public float played;
			public bool ended;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value ? 1 : 0;
		}

		public void SetInteger(string name, int value)
		{
			parameters[name] = value;
		}

		public int GetInteger(string name)
		{
			return parameters.ContainsKey(name) ? (int)parameters[name] : 0;
		}

		public void AddClip(string parameter, float length, string endEvent)
		{
			clips.Add(new Clip { parameter = parameter, length = length, endEvent = endEvent });
		}

		internal override void Tick(float deltaTime)
		{
			if(!enabled)
				return;
			foreach(Clip clip in clips.ToArray())
			{
				if(GetInteger(clip.parameter) == 0)
				{
					clip.played = 0;
					clip.ended = false;
					continue;
				}
				if(clip.ended)
					continue;
				clip.played += deltaTime * speed;
				if(clip.played >= clip.length - 1e-4f)
				{
					clip.ended = true;
					gameObject.SendMessage(clip.endEvent);
				}
			}
		}
	}

	/// <summary>
	/// A legacy animation: Play starts its clip, which lasts length seconds, and says so.
	/// </summary>
	public class Animation : Behaviour
	{
		public float length = 1;
		float played = -1;

		public bool isPlaying { get { return played >= 0; } }

		public bool Play()
		{
			played = 0;
			Debug.Log("animation " + gameObject.name);
			return true;
		}

		internal override void Tick(float deltaTime)
		{
			if(played >= 0 && (played += deltaTime) >= length)
				played = -1;
		}
	}

	/// <summary>
	/// Alive from when it starts (on waking when playOnAwake) until duration seconds of scaled time
	/// have passed while not paused.
	/// </summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool playOnAwake = true;
		bool begun;
		bool playing;
		bool paused;
		float elapsed;

		public bool isPaused { get { return paused; } }

		public bool IsAlive(bool withChildren)
		{
			return playing;
		}

		public void Play()
		{
			if(!playing)
				elapsed = 0;
			begun = true;
			playing = true;
			paused = false;
		}

		public void Pause()
		{
			paused = true;
		}

		internal override void Tick(float deltaTime)
		{
			if(!begun && playOnAwake)
				Play();
			if(!playing || paused)
				return;
			elapsed += deltaTime;
			if(elapsed >= duration)
				playing = false;
		}
	}
}
