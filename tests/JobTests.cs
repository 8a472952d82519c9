/*
 * Drives the game end to end through Session, which runs text commands such as "tap playBtn",
 * "wait 2" or "key escape" and returns what they logged, then checks the log lines, the state
 * string, live objects and the game's static fields. Each test starts its own Session, often
 * through Session.Game, and several set static fields such as CONTROLLER.gameScore or
 * BatteryLevel.instance.timeCount directly to reach a state quickly instead of playing up to it.
 * xUnit runs the tests of one class one after another, so these shared statics are not touched by
 * two tests at once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job in shared/JOBS.md, driven from the player.
/// </summary>
public class JobTests
{
	[Fact]
	public void StartUpLoadsMenuAndKeepsWhatLivesOn()
	{
		Session s = new Session();
		// The first three lines fix the start order: Splash loads, the music starts, then Menu
		// replaces Splash.
		Assert.Equal(new[] { "scene Splash loaded", "music BGMusic on", "scene Menu loaded" }, s.Lines.Take(3));
		Assert.Null(Session.Find("SplashScreen"));
		// Each of these is found after the Menu load, so it outlived the Splash scene; the names
		// are looked up exactly as spelled.
		foreach(string kept in new[] { "PlayerPrefbs", "BGMusic", "GameSound", "_Back", "AdIntergator" })
			Assert.NotNull(Session.Find(kept));
		GameSound.instance.GameSounds("plus");
		Assert.Equal("sound soundPlus", s.Lines.Last());
		// With game sound muted, the last line is still the earlier "sound soundPlus", which shows
		// that the second call logged nothing.
		CONTROLLER.muteGameSound = true;
		GameSound.instance.GameSounds("plus");
		Assert.Equal("sound soundPlus", s.Lines.Last());
	}

	[Fact]
	public void MainMenuIsPlacedFromTheScreenAndShowsOneAd()
	{
		Session s = new Session();
		Assert.Contains("page=Play", s.State());
		// Floats are compared rounded to one decimal place, so small layout rounding still passes.
		Assert.Equal(682.67f - 272, Session.Find("playBtn").transform.position.x, 1);
		Assert.Equal(-260, Session.Find("playBtn").transform.position.y, 1);
		Assert.Equal(682.67f - 52, Session.Find("exitBtn").transform.position.x, 1);
		s.Do("tap playBtn", "tap Btns3");
		// Assert.Single requires exactly one matching line, so opening the mode page and backing
		// out with Btns3 must not request or show a second ad.
		Assert.Single(s.Lines, "ad interstitial requested");
		Assert.Single(s.Lines, "ad interstitial shown");
	}

	[Fact]
	public void HelpOpensAndCloses()
	{
		Session s = new Session();
		s.Do("tap helpBtn");
		Assert.Contains("page=Instruction", s.State());
		Assert.Contains("screen HelpPage", s.State());
		s.Do("tap closeBtn");
		Assert.Contains("page=Play", s.State());
		Assert.DoesNotContain("HelpPage", s.State());
	}

	[Fact]
	public void QuitPromptDismissesOrQuits()
	{
		Session s = new Session();
		s.Do("tap exitBtn");
		Assert.Contains("screen quitPrompt(Clone)", s.State());
		s.Do("tap noBtn");
		Assert.Contains("page=Play", s.State());
		Assert.Null(Session.Find("quitPrompt(Clone)"));
		// Do returns the lines its commands logged; Application.Quit logs "quit" through Debug.Log
		// and sets quitRequested.
		Assert.Contains("quit", s.Do("tap exitBtn", "tap yesBtn"));
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ModeSelectGoesBackOrLoadsTheLevel()
	{
		Session s = new Session();
		s.Do("tap playBtn");
		Assert.Contains("page=Mode", s.State());
		s.Do("tap Btns3");
		Assert.Contains("page=Play", s.State());
		// LoadLevel only takes effect at the end of a frame, so the load line appears in the
		// output of the same Do call that tapped Btns2.
		Assert.Contains("scene Game loaded", s.Do("tap playBtn", "tap Btns2"));
		Assert.Equal(2, CONTROLLER.startLevelNum);
		Assert.Equal(60, CONTROLLER.launchStars);
		// The short wait lets frames run in the new scene before the state is read.
		Assert.Contains("scene=Game page=Game level=2", s.Do("wait 0.2", "state"));
	}

	[Fact]
	public void BackKeyActsOnEachPage()
	{
		Session s = new Session();
		// A key is down for one frame only, so the two presses are separate; the first opens the
		// prompt and the second must not add another clone, as the Single check below proves.
		s.Do("key escape", "key escape");
		Assert.Single(Engine.Objects(), go => go.name == "quitPrompt(Clone)");
		s.Do("tap noBtn", "tap playBtn", "key escape");
		Assert.Contains("page=Play", s.State());
		s.Do("tap helpBtn", "key escape");
		Assert.Contains("page=Play", s.State());
		Assert.False(Session.Shown("HelpPage"));
		s.Do("tap playBtn", "tap Btns0", "wait 0.2", "key escape");
		Assert.Contains("page=Pause", s.State());
		s.Do("key escape");
		Assert.Contains("page=Game", s.State());
		// Leaving the pause page with escape must put timeScale back to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameStartsWithEdgesColumnsPhoneHudAndClock()
	{
		Session s = Session.Game(0);
		Assert.Equal(-8.83f, CONTROLLER.toppos.x, 2);
		Assert.Equal(8.89f, CONTROLLER.toppos2.x, 2);
		Assert.Equal(16, CONTROLLER.refPoints.Count);
		// refPoints holds boxed values, hence the casts; neighbouring columns are 1.1 apart to
		// three decimals.
		Assert.Equal(1.1f, (float)CONTROLLER.refPoints[1] - (float)CONTROLLER.refPoints[0], 3);
		Assert.True(CONTROLLER.isSmallerSize);
		Assert.Equal(340, GameGUI.instance.score.width, 1);
		Assert.Contains("charge=12 min=0 max=25", s.State());
		Assert.Contains("screen GameGUI", s.State());
		// After 2.5 s of play the state reports time=2.
		Assert.Contains("time=2", s.Do("wait 2.5", "state"));
	}

	[Fact]
	public void ShipFollowsLowerTouchesInsideTheEdges()
	{
		Session s = Session.Game(0);
		s.TouchAt(3);
		Assert.Contains("ship=3.00 lit=left", s.State());
		s.TouchAt(8.5f);
		// A touch at 8.5 is clamped to 8.19 on the right and one at -8.5 to -8.13 on the left.
		Assert.Contains("ship=8.19 lit=right", s.State());
		s.TouchAt(-8.5f);
		Assert.Contains("ship=-8.13 lit=left", s.State());
		// A touch at pixel row 600 of the 720-pixel screen leaves the ship where it was.
		s.Do("touch 640 600");
		Assert.Contains("ship=-8.13", s.State());
		// With the shield on, the right limit drops from 8.19 to 7.99.
		ShipMovment.instance.shieldAnimation(1);
		s.TouchAt(8.5f);
		Assert.Contains("ship=7.99", s.State());
	}

	[Fact]
	public void BubblesFallInPairsSwapAndLeave()
	{
		Session s = Session.Game(0);
		StarFall.stars_Count = 0;
		s.Do("wait 1.2");
		var bubbles = Session.All<StarsRespawn>();
		Assert.Equal(2, bubbles.Count);
		Assert.All(bubbles, b => Assert.InRange(b._speed, 1.1f, 2f));
		// Contains compares boxed floats with Equals, so each x must match a column exactly.
		Assert.All(bubbles, b => Assert.Contains((object)b.transform.position.x, CONTROLLER.refPoints.Cast<object>()));
		StarsRespawn slow = bubbles.OrderBy(b => b._speed).First(), fast = bubbles.OrderBy(b => b._speed).Last();
		float slowSpeed = slow._speed, fastSpeed = fast._speed;
		// Placing the faster bubble 0.3 above the slower one makes them overlap; after the next
		// short wait their speeds must have been exchanged.
		fast.transform.position = slow.transform.position + new Vector3(0, 0.3f, 0);
		s.Do("wait 0.02");
		Assert.Equal(fastSpeed, slow._speed);
		Assert.Equal(slowSpeed, fast._speed);
		// At y = -5.1 the bubble must be gone within 0.05 s.
		slow.transform.position = new Vector3(0, -5.1f, 0);
		s.Do("wait 0.05");
		Assert.False(Session.Alive(slow));
	}

	[Fact]
	public void CaughtBubbleMovesChargeAndScore()
	{
		Session s = Session.Game(0);
		StarsRespawn bubble = s.Bubbles(-5, 0)[0];
		int score = CONTROLLER.gameScore;
		Assert.Contains("sound soundMinus", s.Drop(bubble));
		Assert.False(Session.Alive(bubble));
		// Charge starts at 12, as in the start state above, so catching a -5 bubble leaves 12 - 5
		// = 7.
		Assert.Equal(7, Charge.instance._currentLevel);
		// The range allows one extra point on top of the +10.
		Assert.InRange(CONTROLLER.gameScore, score + 10, score + 11);
	}

	[Fact]
	public void OutOfRangeBlastsOrCrashesThenResultsThenGameOver()
	{
		Session s = Session.Game(0);
		StarsRespawn[] bubbles = s.Bubbles(11, 11);
		// From a charge of 12, the first +11 gives 23, still inside 0..25; the second reaches 34,
		// above the max, and blows up.
		s.Drop(bubbles[0]);
		Assert.Contains("sound soundExplodeBattery", s.Drop(bubbles[1]));
		Assert.NotNull(Session.Find("DetonatorGO(Clone)"));
		Assert.Contains("over=True", s.State());
		s.Do("wait 1.5");
		Assert.True(Session.Shown("NewHighScore"));
		s.Do("wait 3");
		Assert.True(Session.Shown("CongratsScreen"));
		s.Do("wait 3");
		Assert.True(Session.Shown("GameOver"));

		s = Session.Game(0);
		CONTROLLER.levelHighScore = 5000;
		// Here 12 - 12 = 0 stays in range and the second drop gives -1, below the min, which plays
		// ShutDown instead of the blast; the raised levelHighScore keeps this run below the high
		// score, so no NewHighScore screen is checked.
		bubbles = s.Bubbles(-12, -1);
		s.Drop(bubbles[0]);
		Assert.Contains("sound ShutDown", s.Drop(bubbles[1]));
		s.Do("wait 3");
		Assert.Equal(-4.5f, ShipMovment.instance.transform.position.y, 2);
		Assert.True(Session.Shown("CongratsScreen"));
		s.Do("wait 3");
		Assert.True(Session.Shown("GameOver"));
	}

	[Fact]
	public void GameOverRestartsFreshOrGoesToMenu()
	{
		Session s = Session.Game(1);
		s.Do("wait 3");
		CONTROLLER.levelNum = 2;
		// Although levelNum was set to 2, restarting with btns0 must show level=1, score 0 and a
		// fresh charge and clock.
		s.EndGame();
		s.Do("tap btns0");
		Assert.Contains("level=1 score=0", s.State());
		Assert.Contains("charge=12 min=0 max=25 time=0 paused=False over=False", s.State());
		Assert.True(Session.Shown("GameGUI"));
		s.EndGame();
		Assert.Contains("scene Menu loaded", s.Do("tap btns1"));
	}

	[Fact]
	public void ScoreRisesToTheNextLevel()
	{
		Session s = Session.Game(0);
		int score = CONTROLLER.gameScore;
		s.Do("wait 3");
		// At the start level the clock adds 3 to 5 points over 3 s.
		Assert.InRange(CONTROLLER.gameScore - score, 3, 5);
		// One point short of 2500, so the next clock tick moves to the next level within 0.8 s.
		BatteryLevel.instance.currentScore = 2499;
		s.Do("wait 0.8");
		Assert.True(Session.Shown("NextLevelAnimation"));
		Assert.NotNull(Session.Find("fireworks(Clone)"));
		Assert.Equal(1, CONTROLLER.levelNum);
		s.Do("wait 3");
		Assert.True(Session.Shown("NextLevel"));
		s.Do("tap okBtn");
		// OK on the next-level screen sets the new launch values, and 3 s of play now yields 5 to
		// 7 points.
		Assert.Equal(70, CONTROLLER.launchStars);
		Assert.Equal(15, CONTROLLER.startPoints);
		Assert.Contains("page=Game level=1", s.State());
		Assert.Contains("paused=False", s.State());
		score = CONTROLLER.gameScore;
		s.Do("wait 3");
		Assert.InRange(CONTROLLER.gameScore - score, 5, 7);
	}

	[Fact]
	public void PlainBonusStreakScoresOneAtATime()
	{
		Session s = Session.Game(0);
		// Bubbles are stopped so that only bonus pickups change the score.
		s.StopBubbles();
		CONTROLLER.gameScore = 400;
		int[] points = { 20, 20, 250 };
		foreach(int expected in points)
		{
			BonusDestroy bonus = s.WaitForPickup("bonus");
			// While a bonus is on screen no other may be generated.
			Assert.False(CONTROLLER.canGenrateBonus);
			int score = CONTROLLER.gameScore;
			string said = s.Drop(bonus);
			// The third pickup in the streak scores 250 and plays the triple sound; the first two
			// score 20 each.
			Assert.Contains(expected == 250 ? "sound soundBonusTriple" : "sound soundBonusSingle", said);
			Assert.InRange(CONTROLLER.gameScore - score, expected, expected + 1);
			Assert.False(ShipMovment.instance.bonusTitle.IsHidden());
		}
		BonusDestroy missed = s.WaitForPickup("bonus");
		missed.transform.position = new Vector3(0, -5.1f, 0);
		s.Do("wait 0.05");
		// A missed bonus clears the streak and allows new bonuses again.
		Assert.Equal(0, CONTROLLER.noOfBonus);
		Assert.True(CONTROLLER.canGenrateBonus);
	}

	[Fact]
	public void AlienShieldLastsItsTimeThenResets()
	{
		Session s = Session.Game(0);
		s.StopBubbles();
		CONTROLLER.gameScore = 700;
		string said = s.Drop(s.WaitForPickup("alien"));
		string alien = CONTROLLER.alien_type;
		// The sound name capitalises the alien type's first letter, so "red" expects "sound
		// soundAlienRed".
		Assert.Contains("sound soundAlien" + char.ToUpper(alien[0]) + alien.Substring(1), said);
		Assert.True(ShipMovment.instance.Shield.renderer.enabled);
		said += s.Do("wait 1.1");
		// The shield's create animation must be logged exactly once.
		Assert.Single(said.Split('\n'), line => line == "animation shieldCreate");
		// A red alien still holds after 1.1 + 8.7 = 9.8 s, any other after 14.8 s; 0.3 s later the
		// type is none and the shield is hidden.
		s.Do("wait " + (alien == "red" ? 8.7 : 13.7));
		Assert.Equal(alien, CONTROLLER.alien_type);
		s.Do("wait 0.3");
		Assert.Contains("alien=none", s.State());
		Assert.False(ShipMovment.instance.Shield.renderer.enabled);
	}

	[Fact]
	public void TripleBonusAddsItsSum()
	{
		Session s = Session.Game(1);
		TripleBonus sum = s.Triple();
		Transform triple = sum.transform.parent;
		// The sum text is one digit, a plus or minus, then one digit.
		Assert.Matches(@"^\d[+-]\d$", sum.tripleText.Text);
		int score = CONTROLLER.gameScore;
		Assert.Contains("sound soundBonusTriple", s.Drop(triple));
		// The sum's value is added to the starting charge of 12.
		Assert.Equal(12 + sum.tripleBonusValue, Charge.instance._currentLevel);
		Assert.InRange(CONTROLLER.gameScore - score, 100, 101);
		Assert.False(Session.Alive(triple));
	}

	[Fact]
	public void GameEndsAtThreeHundredSecondsWithDockingAndReplay()
	{
		Session s = Session.Game(0);
		// With the ship's collider off, no bubble can end the game before the clock does.
		Session.Find("spaceShip").GetComponent<Collider2D>().enabled = false;
		s.Do("wait 290");
		// At 290 s the mother ship is still on its way down; by 300 s the claps play and it rests
		// at 0.5.
		Assert.InRange(Session.Find("motherShip").transform.position.y, 0.5f, 7.9f);
		Assert.Contains("sound soundClaps", s.Do("wait 10"));
		Assert.Equal(0.5f, Session.Find("motherShip").transform.position.y, 2);
		s.Do("wait 5");
		Assert.Equal(5, ShipMovment.instance.transform.position.y, 2);
		s.Do("wait 8");
		Assert.True(Session.Shown("Replay"));
		s.Do("tap _uiButton1");
		Assert.Contains("screen quitPrompt(Clone)", s.State());
		// Declining the quit prompt and then tapping the first button restarts with score 0 and a
		// fresh clock.
		s.Do("tap noBtn", "tap _uiButton0");
		Assert.Contains("score=0 high=", s.State());
		Assert.Contains("time=0 paused=False over=False", s.State());
		Assert.True(Session.Shown("GameGUI"));
	}

	[Fact]
	public void PauseStopsTimeAndOffersResumeHelpAndHome()
	{
		Session s = Session.Game(0);
		ShipMovment.instance.shieldAnimation(1);
		s.Do("tap pauseBtn");
		Assert.Equal(0, Time.timeScale);
		// Pausing stops scaled time and freezes the shield animator; resuming restores timeScale 1
		// and animator speed 1/15.
		Assert.Equal(0, Session.Find("Shield").GetComponent<Animator>().speed);
		Assert.Contains("page=Pause", s.State());
		s.Do("tap Btns2");
		Assert.True(Session.Shown("howToPlay"));
		s.Do("tap closeBtn");
		Assert.False(Session.Shown("howToPlay"));
		s.Do("tap Btns0");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1 / 15f, Session.Find("Shield").GetComponent<Animator>().speed);
		Assert.True(Session.Shown("GameGUI"));
		Assert.Contains("scene Menu loaded", s.Do("tap pauseBtn", "tap Btns1"));
		// Going home from the pause page saves the game under the key Level0.
		Assert.True(PlayerPrefs.HasKey("Level0"));
	}

	[Fact]
	public void SoundAndMusicTogglesAreSavedAndRestored()
	{
		Session s = Session.Game(0);
		s.Do("tap pauseBtn", "tap ToggleBtns0");
		Assert.Equal(1, PlayerPrefs.GetInt("gameSound"));
		Assert.Contains("music BGMusic muted", s.Do("tap ToggleBtns1"));
		Assert.Equal(1, PlayerPrefs.GetInt("bgMusic"));
		// With game sound muted, a crash followed by 2 s of play must log no sound line at all.
		Assert.DoesNotContain("sound", s.Do("tap Btns0", "send spaceShip _crash", "wait 2"));
		// The second session must restore both toggles from the saved preferences.
		s = Session.Game(0, false);
		Assert.Contains("music BGMusic muted", s.Lines);
		Assert.True(CONTROLLER.muteGameSound);
		Assert.Equal("State 1", GamePause.instance.ToggleBtns[0].StateName);
	}

	[Fact]
	public void SavedGameResumesOrRestarts()
	{
		Session s = Session.Game(0);
		s.Do("wait 2");
		// Adding 3 to the starting charge of 12 gives the 15 checked after the resume.
		Charge.instance.score(3, 0);
		// With timeCount at 287, the 1.5 s wait leaves the resumed clock at 288.
		BatteryLevel.instance.timeCount = 287;
		// Sending the game to the background opens the pause page and saves the game.
		s.Do("wait 1.5", "background");
		Assert.Contains("page=Pause", s.State());
		Assert.StartsWith("0|0|", PlayerPrefs.GetString("Level0"));
		int score = CONTROLLER.gameScore;
		s.Do("tap Btns1");
		float motherShip = CONTROLLER.motherShipYPos;
		Assert.InRange(motherShip, 0.5f, 7.9f);

		s = Session.Game(0, false);
		Assert.True(Session.Shown("ResumeGame"));
		s.Do("tap btns0");
		Assert.Contains("score=" + score + " ", s.State());
		Assert.Contains("charge=15 min=0 max=25 time=288", s.State());
		// The resumed mother ship may sit up to 0.05 below its saved height.
		Assert.InRange(Session.Find("motherShip").transform.position.y, motherShip - 0.05f, motherShip);

		s = Session.Game(0, false);
		// Choosing btns1 on the resume screen discards the save and starts fresh.
		s.Do("tap btns1");
		Assert.Contains("score=0 ", s.State());
		Assert.Contains("charge=12 min=0 max=25 time=0", s.State());
	}

	[Fact]
	public void HighScoreIsKeptAndShownOnPause()
	{
		Session s = Session.Game(0);
		CONTROLLER.gameScore = 90;
		s.EndGame();
		s = Session.Game(0, false);
		s.Do("tap pauseBtn");
		// The 90 reached in the first session is shown as the high score in the next; raising the
		// score to 120 mid-game updates the figure on the next pause.
		Assert.Equal("90", GamePause.instance.highScoreText.Text);
		CONTROLLER.gameScore = 120;
		s.Do("tap Btns0", "tap pauseBtn");
		Assert.Equal("120", GamePause.instance.highScoreText.Text);
	}

	[Fact]
	public void EffectsRemoveThemselvesWhenDone()
	{
		Session s = Session.Game(0);
		s.Do("send HighScore newHighScoreCelebration");
		// The celebration makes three effect clones, and all of them remove themselves within 2.6
		// s.
		Assert.Equal(3, Engine.Objects().Count(go => go.name == "effects(Clone)"));
		s.Do("wait 2.6");
		Assert.DoesNotContain(Engine.Objects(), go => go.name == "effects(Clone)");
	}

	[Fact]
	public void EngineEventsDriveBannerBlastAndStarField()
	{
		Session s = Session.Game(0);
		s.Do("send HighScore showMe");
		// showMe sets the banner's AnimOn parameter to 1 and puts it at y 0.
		Assert.Equal(1, Session.Find("HscoreAnim").GetComponent<Animator>().GetInteger("AnimOn"));
		Assert.Equal(0, Session.Find("HscoreAnim").transform.position.y);
		s.Do("send ChargerBlast showMe");
		Assert.Equal(384 - 158, Session.Find("ChargerBlast").transform.position.y, 1);
		s.Do("send StarField _pause");
		// _pause and _play reach the two star-field particle systems by message.
		Assert.True(Session.Find("_starField").GetComponent<ParticleSystem>().isPaused);
		s.Do("send StarField _play");
		Assert.False(Session.Find("_disStarField").GetComponent<ParticleSystem>().isPaused);
	}

	/// <summary>
	/// Returns the first component of type T listed by Session.All; First throws
	/// InvalidOperationException when there is none.
	/// </summary>
	static T Find<T>() where T : Component
	{
		return Session.All<T>().First();
	}
}
