/*
 * Tests drive the game through Session commands, then read the charge, score, bonus counter, saved
 * preferences and shown screens. Each test starts from Session.Game, which boots and enters a
 * level. Passing false there keeps the preferences file, so a later boot reads what an earlier one
 * saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, where a fault could hide.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ChargeAtItsLimitsStaysInPlayAndOneStepPastEnds()
	{
		// A fresh level-0 game starts at charge 12. Adding 13 reaches the maximum of 25 and
		// subtracting 12 reaches the minimum of 0, and both stay in play.
		Session s = Session.Game(0);
		Charge.instance.score(13, 0);
		Assert.Contains("charge=25 min=0 max=25 time=0 paused=False over=False", s.State());
		// One step past the maximum ends the game with the animator's blast set. One step below
		// the minimum sets crash instead.
		Charge.instance.score(1, 0);
		Assert.Contains("over=True", s.State());
		Assert.Equal(1, ShipMovment.instance.GetComponent<Animator>().GetInteger("blast"));

		s = Session.Game(0);
		Charge.instance.score(-12, 0);
		Assert.Contains("charge=0 min=0 max=25 time=0 paused=False over=False", s.State());
		Charge.instance.score(-1, 0);
		Assert.Contains("over=True", s.State());
		Assert.Equal(1, ShipMovment.instance.GetComponent<Animator>().GetInteger("crash"));
	}

	[Fact]
	public void ShieldsChangeHowBubblesScore()
	{
		Session s = Session.Game(0);
		// Charge is 12 + 8 = 20 under shield 2. The 11 bubble is refused: charge is unchanged and
		// the bubble survives. The -5 bubble takes it to 15 and adds 10 to 11 points.
		StarsRespawn[] bubbles = s.Bubbles(11, -5);
		ShipMovment.instance.shieldAnimation(2);
		Charge.instance.score(8, 0);
		s.Drop(bubbles[0]);
		Assert.Equal(20, Charge.instance._currentLevel);
		Assert.True(Session.Alive(bubbles[0]));
		int score = CONTROLLER.gameScore;
		s.Drop(bubbles[1]);
		Assert.Equal(15, Charge.instance._currentLevel);
		Assert.InRange(CONTROLLER.gameScore - score, 10, 11);

		s = Session.Game(0);
		bubbles = s.Bubbles(2, 0);
		// Under shield 1, a caught 2 adds 20 to 21 points.
		ShipMovment.instance.shieldAnimation(1);
		score = CONTROLLER.gameScore;
		s.Drop(bubbles[0]);
		Assert.InRange(CONTROLLER.gameScore - score, 20, 21);

		ShipMovment.instance.shieldAnimation(3);
		s.Do("wait 3");
		Assert.Equal(11, Charge.instance._currentLevel);
	}

	[Fact]
	public void TripleBonusIsRefusedOutOfRangeOnlyDuringOrange()
	{
		Session s = Session.Game(1);
		TripleBonus sum = s.Triple();
		Transform triple = sum.transform.parent;
		ShipMovment.instance.shieldAnimation(2);
		// With charge 12 under shield 2, both 14 and -13 are refused. The pickup survives and
		// keeps falling.
		foreach(int value in new[] { 14, -13 })
		{
			sum.tripleBonusValue = value;
			s.Drop(triple);
			Assert.Equal(12, Charge.instance._currentLevel);
			Assert.True(Session.Alive(triple));
		}
		float y = triple.transform.position.y;
		s.Do("wait 0.5");
		Assert.True(triple.transform.position.y < y);

		// Once the shield is reset, the last value of -13 is accepted: 12 - 13 = -1, which ends
		// the game.
		s.Do("send Shield resetAnimation");
		s.Drop(triple);
		Assert.Equal(-1, Charge.instance._currentLevel);
		Assert.Contains("over=True", s.State());
	}

	[Fact]
	public void BonusStreakWrapsAfterThree()
	{
		Session s = Session.Game(0);
		s.StopBubbles();
		CONTROLLER.gameScore = 400;
		// With three bonuses already counted, the next one plays the single sound and the count
		// wraps to 1.
		CONTROLLER.noOfBonus = 3;
		int score = CONTROLLER.gameScore;
		Assert.Contains("sound soundBonusSingle", s.Drop(s.WaitForPickup("bonus")));
		Assert.Equal(1, CONTROLLER.noOfBonus);
		Assert.InRange(CONTROLLER.gameScore - score, 20, 30);
	}

	[Fact]
	public void SavedGameIsReadBackFieldByField()
	{
		Session s = Session.Game(2);
		CONTROLLER.startLevelNum = 1;
		CONTROLLER.gameScore = 1234;
		CONTROLLER.chargerLevel = 17;
		CONTROLLER.timeTaken = 42;
		CONTROLLER.motherShipYPos = 3.5f;
		CONTROLLER.motherShipBaseYPos = 4.75f;
		PlayerPrefbs.instance.setPlayerPreferences();
		// The save is stored under the level's key as '|'-joined fields. It is then read back in
		// the same order, and loading leaves the game paused.
		Assert.Equal("2|1|1234|17|0|25|42|3.5|4.75", PlayerPrefs.GetString("Level2"));
		CONTROLLER.resetVariables();
		PlayerPrefbs.instance.getPlayerPreferences(2);
		Assert.True(CONTROLLER.hasData);
		Assert.Equal(new object[] { 1, 1234, 17, 0, 25, 42f, 3.5f, 4.75f }, new object[] { CONTROLLER.startLevelNum, CONTROLLER.gameScore,
			CONTROLLER.chargerLevel, CONTROLLER.minLevel, CONTROLLER.maxLevel, CONTROLLER.timeTaken, CONTROLLER.motherShipYPos, CONTROLLER.motherShipBaseYPos });
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ResumePromptOnlyForTheSavedLevel()
	{
		Session s = Session.Game(1);
		// Pausing level 1 and choosing its button saves level 1. Only that level prompts to
		// resume.
		s.Do("tap pauseBtn", "tap Btns1");
		s = Session.Game(0, false);
		Assert.False(Session.Shown("ResumeGame"));
		Assert.True(Session.Shown("GameGUI"));
		s = Session.Game(1, false);
		Assert.True(Session.Shown("ResumeGame"));
	}

	[Fact]
	public void LevelThresholdsDependOnTheStartLevel()
	{
		// From start 0, level 0 ends at 2500 and level 1 at 5000. From start 1, level 1 ends at
		// 2500.
		Assert.Equal(new[] { true, false, true, false }, new[] { LevelsUp(0, 0, 2500), LevelsUp(0, 1, 4999), LevelsUp(0, 1, 5000), LevelsUp(0, 2, 9000) });
		Assert.Equal(new[] { false, true, false }, new[] { LevelsUp(1, 1, 2499), LevelsUp(1, 1, 2500), LevelsUp(1, 2, 9000) });
	}

	/// <summary>
	/// The score is set one below the target, so the single increase lands exactly on it.
	/// </summary>
	static bool LevelsUp(int start, int level, int score)
	{
		Session.Game(start);
		CONTROLLER.levelNum = level;
		BatteryLevel.instance.currentScore = score - 1;
		BatteryLevel.instance.increaseLevel(1);
		return CONTROLLER.isShowingCongrats;
	}
}
