using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the player: boots the game as `dotnet run --project player` does and types commands.
/// Any script error fails the test.
/// </summary>
public sealed class Session
{
	public readonly List<string> Lines = new List<string>();

	public Session(bool fresh = true)
	{
		if(fresh)
			File.Delete("PlayerPrefs.txt");
		GamePlayer.Boot(Lines.Add);
	}

	/// <summary>
	/// Boots and goes from the menu to the Game scene at the level.
	/// </summary>
	public static Session Game(int level, bool fresh = true)
	{
		Session s = new Session(fresh);
		s.Do("tap playBtn", "tap Btns" + level, "wait 0.2");
		return s;
	}

	/// <summary>
	/// Runs the commands; what they printed.
	/// </summary>
	public string Do(params string[] commands)
	{
		int first = Lines.Count;
		foreach(string command in commands)
			GamePlayer.Execute(command);
		string said = string.Join("\n", Lines.Skip(first));
		Assert.True(Engine.Errors == 0, said);
		return said;
	}

	public string State()
	{
		return Do("state");
	}

	public static GameObject Find(string name)
	{
		return Engine.Objects().FirstOrDefault(go => go.name == name);
	}

	public static List<T> All<T>() where T : Component
	{
		return Engine.Objects().Select(go => go.GetComponent<T>()).Where(c => c != null).ToList();
	}

	/// <summary>
	/// Touches the lower part of the screen at the pixel over world x.
	/// </summary>
	public string TouchAt(float worldX)
	{
		return Do("touch " + ((worldX / (5f * Screen.width / Screen.height) + 1) / 2 * Screen.width).ToString(System.Globalization.CultureInfo.InvariantCulture) + " 100");
	}

	/// <summary>
	/// Puts a falling object clear above the ship, then just above it, as if it had fallen there,
	/// and lets it land.
	/// </summary>
	public string Drop(Component falling)
	{
		falling.transform.position = ShipMovment.instance.transform.position + new Vector3(0, 3, 0);
		Do("wait 0.02");
		falling.transform.position = ShipMovment.instance.transform.position + new Vector3(0, 0.5f, 0);
		return Do("wait 0.05");
	}

	/// <summary>
	/// Waits until a pickup of the kind falls, then returns it.
	/// </summary>
	public BonusDestroy WaitForPickup(string kind)
	{
		for(int i = 0; i < 60; i++)
		{
			BonusDestroy found = All<BonusDestroy>().FirstOrDefault(b => b.bonusType == kind);
			if(found != null)
				return found;
			Do("wait 0.5");
		}
		throw new Xunit.Sdk.XunitException("no " + kind + " fell");
	}

	/// <summary>
	/// From 1000 points, waits for a triple bonus (level 1 or 2) and returns its sum; the pickup is
	/// its parent.
	/// </summary>
	public TripleBonus Triple()
	{
		StopBubbles();
		CONTROLLER.gameScore = 1000;
		BonusDestroy triple = WaitForPickup("triple");
		Do("wait 0.05");
		return triple.transform.GetChild(1).GetComponent<TripleBonus>();
	}

	/// <summary>
	/// Stops new bubbles, so a test's catches are its own.
	/// </summary>
	public void StopBubbles()
	{
		Find("StarFall").GetComponent<StarFall>().enabled = false;
	}

	/// <summary>
	/// Two bubbles fall 1.2 s into a game; gives them the numbers and stops new ones.
	/// </summary>
	public StarsRespawn[] Bubbles(int first, int second)
	{
		Do("wait 1.2");
		StopBubbles();
		StarsRespawn[] pair = All<StarsRespawn>().ToArray();
		pair[0].numbers.Text = first + "";
		pair[1].numbers.Text = second + "";
		return pair;
	}

	/// <summary>
	/// Drains the charge below its minimum and waits for the game-over screen.
	/// </summary>
	public void EndGame()
	{
		Charge.instance.score(-30, 0);
		Do("wait 9");
		Assert.True(Shown("GameOver"));
	}

	public static bool Alive(Component c)
	{
		return Engine.Objects().Contains(c.gameObject);
	}

	public static bool Shown(string screen)
	{
		GameObject go = Find(screen);
		return go != null && System.Math.Abs(go.transform.position.y) <= 384;
	}
}
