// Stand-in for the Unity engine (not Unity's code): time, input, screen, application, saved
// preferences, resources and the log. The player sets the screen and drives input.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	public enum RuntimePlatform
	{
		Android
	}

	public static class Time
	{
		/// <summary>
		/// The frame's time (1/60 s) times timeScale.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	/// <summary>
	/// One touch (also mouse button 0) held at a pixel until released; a key is down for one frame.
	/// </summary>
	public static class Input
	{
		static bool held;
		static Vector3 where;
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static int touchCount { get { return held ? 1 : 0; } }
		public static Vector3 mousePosition { get { return where; } }

		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static void Touch(float x, float y)
		{
			held = true;
			where = new Vector3(x, y, 0);
		}

		public static void Release()
		{
			held = false;
		}

		public static void Press(KeyCode key)
		{
			down.Add(key);
		}

		internal static void EndFrame()
		{
			down.Clear();
		}

		internal static void Clear()
		{
			held = false;
			down.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static float dpi = 320;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isEditor = false;
		public static string loadedLevelName = "";
		public static bool quitRequested;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name);
		}

		public static void Quit()
		{
			quitRequested = true;
			Debug.Log("quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Output(message + "");
		}
	}

	/// <summary>
	/// Kept in the file PlayerPrefs.txt in the working folder, one "key TAB value" a line, written
	/// on every change.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if(values == null)
			{
				values = new Dictionary<string, string>();
				if(File.Exists(FileName))
					foreach(string line in File.ReadAllLines(FileName))
					{
						int tab = line.IndexOf('\t');
						if(tab > 0)
							values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
			}
			return values;
		}

		internal static void Reload()
		{
			values = null;
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FileName, lines);
		}

		public static bool HasKey(string key)
		{
			return Values().ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Values().Remove(key);
			Save();
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static int GetInt(string key)
		{
			int value;
			return Values().ContainsKey(key) && int.TryParse(values[key], out value) ? value : 0;
		}

		public static void SetString(string key, string value)
		{
			Values()[key] = value;
			Save();
		}

		public static string GetString(string key)
		{
			return Values().ContainsKey(key) ? values[key] : "";
		}
	}

	/// <summary>
	/// Load(path) finds the file Resources/path.* beside the program, as an AudioClip named after it.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			if(!Directory.Exists(folder) || Directory.GetFiles(folder, name + ".*").Length == 0)
				return null;
			return new AudioClip { name = name };
		}
	}
}
