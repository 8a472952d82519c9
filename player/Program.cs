// The start: boots the game as the engine would (scenes registered, Splash loaded, frames run) and
// passes on typed commands, one a line, answering each on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		GamePlayer.Boot(Console.WriteLine);
		string line;
		while((line = Console.ReadLine()) != null)
			if(!GamePlayer.Execute(line))
				return;
		Application.Quit();
	}
}

public static class GamePlayer
{
	/// <summary>
	/// The game's static fields as a new process has them.
	/// </summary>
	static Dictionary<FieldInfo, object> initial;

	/// <summary>
	/// A fresh start of the program: engine and game state as new, a phone screen of 1280x720 at
	/// 320 dpi, the Splash scene loaded and run until the Menu is up.
	/// </summary>
	public static void Boot(Action<string> output, int seed = 1)
	{
		Engine.Reset(seed);
		Engine.Output = output;
		if(initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach(Type type in typeof(CONTROLLER).Assembly.GetTypes())
			{
				if(type.IsGenericTypeDefinition)
					continue;
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach(FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if(!field.IsLiteral && !field.IsInitOnly)
						initial[field] = Copy(field.GetValue(null));
			}
		}
		foreach(KeyValuePair<FieldInfo, object> pair in initial)
			pair.Key.SetValue(null, Copy(pair.Value));
		Screen.width = 1280;
		Screen.height = 720;
		Screen.dpi = 320;
		Application.platform = RuntimePlatform.Android;
		Application.isEditor = false;
		Scenes.Register();
		Engine.LoadLevel("Splash");
		Act();
	}

	/// <summary>
	/// Runs one command; false once the game has quit.
	/// </summary>
	public static bool Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return true;
		string answer;
		try
		{
			answer = Run(words);
		}
		catch(FormatException)
		{
			answer = "not a number: " + line.Trim();
		}
		if(answer == null)
		{
			Application.Quit();
			return false;
		}
		Engine.Output(answer);
		return !Application.quitRequested;
	}

	/// <summary>
	/// What the command answers; null for quit.
	/// </summary>
	static string Run(string[] words)
	{
		string answer = "ok";
		switch(words[0] + "/" + words.Length)
		{
			case "wait/2":
				int frames = (int)Math.Round(Number(words[1]) * 60);
				for(int i = 0; i < frames && !Application.quitRequested; i++)
					Engine.Frame();
				break;
			case "tap/2":
				answer = Tap(words[1]);
				break;
			case "touch/3":
				Input.Touch(Number(words[1]), Number(words[2]));
				Act();
				break;
			case "release/1":
				Input.Release();
				Act();
				break;
			case "key/2":
				if(words[1] != "escape")
					answer = "no key " + words[1];
				else
				{
					Input.Press(KeyCode.Escape);
					Act();
				}
				break;
			case "background/1":
			case "foreground/1":
				Engine.Broadcast("OnApplicationPause", words[0] == "background");
				Act();
				break;
			case "send/3":
				GameObject target = GameObject.Find(words[1]);
				if(target == null)
					answer = "no object " + words[1];
				else
				{
					target.SendMessage(words[2]);
					Act();
				}
				break;
			case "state/1":
				answer = State();
				break;
			case "quit/1":
				return null;
			default:
				answer = "unknown command: " + string.Join(" ", words);
				break;
		}
		return answer;
	}

	/// <summary>
	/// After an action, two frames: one in which it takes effect, one in which what it made starts.
	/// </summary>
	static void Act()
	{
		Engine.Frame();
		Engine.Frame();
	}

	static object Copy(object value)
	{
		return value is ICollection ? Activator.CreateInstance(value.GetType(), value) : value;
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Taps the named control if a person could: active, on screen, not hidden and enabled. Of
	/// several with the name, the first that can be tapped.
	/// </summary>
	static string Tap(string name)
	{
		string why = "no control " + name;
		foreach(GameObject go in Engine.Objects())
		{
			UIControl control = go.GetComponent<UIControl>();
			if(go.name != name || control == null)
				continue;
			Vector3 p = go.transform.position;
			if(!go.activeInHierarchy)
				why = name + " is inactive";
			else if(Math.Abs(p.x) > 384f * Screen.width / Screen.height || Math.Abs(p.y) > 384)
				why = name + " is not on screen";
			else if(control.IsHidden())
				why = name + " is hidden";
			else if(!control.controlIsEnabled)
				why = name + " is disabled";
			else
			{
				control.Tap();
				Act();
				return "ok";
			}
		}
		return why;
	}

	/// <summary>
	/// One line of the game's state, then one for each shown screen, bubble, pickup and effect.
	/// </summary>
	static string State()
	{
		bool game = Application.loadedLevelName == "Game" && Charge.instance != null;
		List<string> lines = new List<string>();
		string line = "scene=" + Application.loadedLevelName + " page=" + CONTROLLER.currentPage + " level=" + CONTROLLER.levelNum
			+ " score=" + CONTROLLER.gameScore + " high=" + CONTROLLER.levelHighScore;
		if(game)
		{
			line += " charge=" + Charge.instance._currentLevel + " min=" + Charge.instance.minVal + " max=" + Charge.instance.maxVal
				+ " time=" + BatteryLevel.instance.timeCount;
		}
		line += " paused=" + CONTROLLER.isGamePause + " over=" + CONTROLLER.isGameOver + " alien=" + (CONTROLLER.alien_type == "" ? "none" : CONTROLLER.alien_type);
		if(game)
		{
			ShipMovment ship = ShipMovment.instance;
			line += " ship=" + ship.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture)
				+ " lit=" + (ship.leftChargeIndicator.activeSelf ? "left" : "") + (ship.rightChargeIndicator.activeSelf ? "right" : "");
		}
		lines.Add(line);
		foreach(GameObject go in Engine.Objects())
		{
			Vector3 p = go.transform.position;
			string at = " x=" + p.x.ToString("0.00", CultureInfo.InvariantCulture) + " y=" + p.y.ToString("0.00", CultureInfo.InvariantCulture);
			if(Scenes.screens.Contains(go.name.Replace("(Clone)", "")) && go.activeInHierarchy
			   && Math.Abs(p.x) <= 384f * Screen.width / Screen.height && Math.Abs(p.y) <= 384)
				lines.Add("screen " + go.name);
			else if(go.GetComponent<StarsRespawn>() != null)
				lines.Add("bubble" + at + " n=" + go.GetComponent<StarsRespawn>().numbers.Text);
			else if(go.GetComponent<BonusDestroy>() != null)
				lines.Add("pickup " + go.GetComponent<BonusDestroy>().bonusType + at);
			else if(go.GetComponent<CFX_AutoDestructShuriken>() != null)
				lines.Add("effect " + go.name);
		}
		return string.Join(Environment.NewLine, lines);
	}
}
