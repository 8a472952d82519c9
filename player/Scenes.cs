// The player's part of the engine: the three scenes, built in code as the editor held them. Each
// object is named after the field that holds it (arrays with the index), or after its script.
// Screens and the HUD are in UI units (768 high around the origin); the rest in world units of the
// main camera (10 high).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each builder below makes its objects and wires script fields to them. Names repeat across
/// builders ("_bg", "closeBtn", "Blocker", "quitPrompt"), and the tap command takes the first
/// control of a name that is active, on screen, not hidden and enabled.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The screens and banners: objects shown by moving into view.
	/// </summary>
	public static readonly HashSet<string> screens = new HashSet<string>();

	/// <summary>
	/// GamePlayer.Boot calls this after restoring the static fields and before loading Splash.
	/// screens is readonly, so Boot's restore skips it; it keeps every name from every build, and
	/// the set drops duplicates.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Splash", Splash);
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Game", Game);
	}

	/// <summary>
	/// What lives on across scenes, then the splash itself.
	/// </summary>
	static void Splash()
	{
		// Each scene makes its own quit prompt. The object Engine.MakePrefab returns for it is
		// what _Back gets here and what the _quit fields get in the other scenes.
		GameObject quit = QuitPrompt();
		Make("PlayerPrefbs").AddComponent<PlayerPrefbs>();
		GameObject music = Make("BGMusic");
		AudioSource source = music.AddComponent<AudioSource>();
		// Naming the clip makes AudioSource.Announce print "music BGMusic" rather than "music
		// (none)".
		source.clip = new AudioClip { name = "BGMusic" };
		music.AddComponent<BGMusic>().bgAudio = source;
		Make("GameSound").AddComponent<GameSound>();
		Make("_Back").AddComponent<_Back>()._quit = quit;
		AdIntergator ads = Make("AdIntergator").AddComponent<AdIntergator>();
		// The AdMob class shown here ignores both ids. A request only marks one interstitial as
		// loaded, and displaying it uses it up.
		ads.AdMobAndroidPublisherId = "android-publisher";
		ads.AdMobIPhonePublisherId = "iphone-publisher";
		Make("SplashScreen").AddComponent<SplashScreen>();
		animatedSplashScreen splash = Make("animatedSplashScreen").AddComponent<animatedSplashScreen>();
		splash._bg = Add<UIStateToggleBtn>("_bg", splash);
	}

	static void Menu()
	{
		GameObject quit = QuitPrompt();
		GameScreen main = Screen<GameScreen>("GameScreen");
		GameMode mode = Screen<GameMode>("GameMode");
		HelpPage help = Screen<HelpPage>("HelpPage");
		Blocker blocker = Screen<Blocker>("Blocker");

		// Main and mode both have a child named "_bg", so which one "tap _bg" hits depends on
		// which of them passes Tap's checks first.
		main._bg = Add<UIStateToggleBtn>("_bg", main);
		main.playBtn = Add<UIButton>("playBtn", main);
		main.helpBtn = Add<UIButton>("helpBtn", main);
		main.exitBtn = Add<UIButton>("exitBtn", main);
		main.GameModeScript = mode;
		main.HelpPageScript = help;
		main._quit = quit;

		mode._bg = Add<UIStateToggleBtn>("_bg", mode);
		// The first three sit 300 UI units apart on the centre row. The fourth keeps the default
		// position.
		mode.Btns = new UIButton[] { Add<UIButton>("Btns0", mode, -300, 0), Add<UIButton>("Btns1", mode, 0, 0), Add<UIButton>("Btns2", mode, 300, 0), Add<UIButton>("Btns3", mode) };
		mode.GameScreenScript = main;
		mode.BlockerScript = blocker;

		// (500, 250) is inside the on-screen box Tap and State use at 1280x720: |x| ≤ 384·1280/720
		// ≈ 682.7 and |y| ≤ 384.
		help.closeBtn = Add<UIButton>("closeBtn", help, 500, 250);
		help.GameScreenScript = main;
		blocker._btn = Add<UIStateToggleBtn>("_btn", blocker);
	}

	static void Game()
	{
		// First, so that its Start measures the screen and starts a new game before the others start.
		ScreenPosition position = Make("ScreenPosition").AddComponent<ScreenPosition>();
		GameObject quit = QuitPrompt();
		// Effect prefabs stay alive for 2, 3 and 1.5 seconds of scaled time once their particle
		// system starts.
		GameObject effects = Effect("effects", 2);
		GameObject fireworks = Effect("fireworks", 3);
		GameObject detonator = Effect("DetonatorGO", 1.5f);

		// Only this camera is tagged, so Camera.main returns it while it is active and never
		// bgCamera.
		GameObject mainCamera = Make("Main Camera", null, 0, 0, -10);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		Camera bgCamera = Make("bgCamera", null, 0, 0, -10).AddComponent<Camera>();

		// y = -3.5 is 1.5 world units above the bottom edge of the 10-high view, which spans -5 to
		// 5.
		GameObject ship = Make("spaceShip", null, 0, -3.5f);
		ship.tag = "Player";
		ship.AddComponent<Collider2D>().radius = 0.6f;
		Animator shipAnimator = ship.AddComponent<Animator>();
		// Each clip plays while the parameter of the same name is non-zero. At its end it sends
		// the named message once. For example, with "collect" set and speed 1, "reset" is sent
		// after 0.25 seconds of scaled time; clearing "collect" rearms it.
		shipAnimator.AddClip("crash", 1, "stopAnim");
		shipAnimator.AddClip("blast", 1, "stopShipBlast");
		shipAnimator.AddClip("collect", 0.25f, "reset");
		ShipMovment move = ship.AddComponent<ShipMovment>();
		GameObject shield = Make("Shield", ship);
		shield.AddComponent<Renderer>();
		shield.AddComponent<Animator>().AddClip("color", 1, "resetAnimation");
		shield.AddComponent<ShipShieldAnim>();
		shield.AddComponent<Shield>().shieldCreate = Add<Animation>("shieldCreate", shield).transform;
		move.renderCamera = mainCamera.camera;
		// The indicators sit 0.8 units to each side of the ship. State reports lit=left, right,
		// leftright or nothing from their activeSelf.
		move.leftChargeIndicator = Make("leftChargeIndicator", ship, -0.8f, 0);
		move.leftChargeLevel = Add<SpriteText>("leftChargeLevel", move.leftChargeIndicator);
		move.rightChargeIndicator = Make("rightChargeIndicator", ship, 0.8f, 0);
		move.rightChargeLevel = Add<SpriteText>("rightChargeLevel", move.rightChargeIndicator);
		move.tail = Make("tail", ship, 0, -0.6f);
		move.tail.AddComponent<Renderer>();
		move._carter = Make("_carter", null, 0, -4.6f, 0.1f);
		move.bonusTitle = Make("bonusTitle", null, 0, 120).AddComponent<UIStateToggleBtn>();
		move.maxSpeed = 8;

		AnimationScript animation = Make("AnimationScript").AddComponent<AnimationScript>();
		// y = 8 and y = 9.1 are above the view's top edge at y = 5, so the mother ship and its
		// base start out of sight.
		animation.motherShip = Make("motherShip", null, 0, 8, -0.01f);
		animation.motherShipBase = Make("motherShipBase", null, 0, 9.1f, 0.01f);
		animation.spaceShip = ship;
		animation.ShipMovmentScript = move;
		// This back link can only be set once both scripts exist, so it comes after
		// AnimationScript is made.
		move._animation = animation;

		GameGUI gui = Screen<GameGUI>("GameGUI");
		gui.pauseBtn = Add<UIButton>("pauseBtn", gui);
		gui.score = Add<UIProgressBar>("score", gui);
		// Sizes are in UI units: the score bar is wide and flat, the charger tall and narrow.
		gui.score.SetSize(200, 40);
		gui.charger = Add<UIProgressBar>("charger", gui);
		gui.charger.SetSize(60, 200);
		gui.star = Add<Rigidbody2D>("star", gui).transform;
		gui.alien = Add<Rigidbody2D>("alien", gui).transform;
		gui.shipMovmentScript = move;

		BatteryLevel battery = Make("BatteryLevel").AddComponent<BatteryLevel>();
		battery.score = gui.score;
		battery.battery = gui.score;
		battery.scoreCount = Add<SpriteText>("scoreCount", gui.score);
		battery._animation = animation;
		battery.GameGUIScript = gui;

		Charge charge = Make("Charge").AddComponent<Charge>();
		charge.chargerBar = gui.charger;
		// The slider line is a child of the Charge object. Its text sits 50 UI units to its left.
		charge.scoreSlider = Make("scoreSlider", charge.gameObject);
		UIStateToggleBtn sliderLine = charge.scoreSlider.AddComponent<UIStateToggleBtn>();
		sliderLine.SetSize(70, 10);
		charge.sliderText = Add<SpriteText>("sliderText", sliderLine, -50, 0);
		// The maximum and minimum labels sit 110 UI units above and below the Charge object.
		charge.maximum = Add<SpriteText>("maximum", charge, 0, 110);
		charge.minimum = Add<SpriteText>("minimum", charge, 0, -110);
		charge.battery = gui.score.gameObject;
		charge.shipMovmentScript = move;
		charge.GameGUIScript = gui;
		charge.DetonatorGO = detonator;
		charge._animation = animation;

		GamePause pause = Screen<GamePause>("GamePause");
		// All four pause buttons keep the default position. Their names differ, so each can be
		// tapped by name.
		pause.Btns = new UIButton[] { Add<UIButton>("Btns0", pause), Add<UIButton>("Btns1", pause), Add<UIButton>("Btns2", pause), Add<UIButton>("Btns3", pause) };
		pause.ToggleBtns = new UIStateToggleBtn[] { Add<UIStateToggleBtn>("ToggleBtns0", pause), Add<UIStateToggleBtn>("ToggleBtns1", pause) };
		pause.highScoreText = Add<SpriteText>("highScoreText", pause, 0, 100);
		Howtoplay howToPlay = Screen<Howtoplay>("howToPlay");
		howToPlay.closeBtn = Add<UIButton>("closeBtn", howToPlay, 500, 250);
		pause.howToPlay = howToPlay.gameObject;
		pause.helpCloseBtn = howToPlay.closeBtn;
		pause.GameGUIScript = gui;
		pause.batteryLevelScript = battery;
		pause.shipMovmentScript = move;
		pause._animationScript = animation;
		gui.GamePauseScript = pause;
		battery.GamePauseScript = pause;

		Blocker blocker = Screen<Blocker>("Blocker");
		blocker._btn = Add<UIStateToggleBtn>("_btn", blocker);

		Replay replay = Screen<Replay>("Replay");
		replay._uiButton = new UIButton[] { Add<UIButton>("_uiButton0", replay, -150, -100), Add<UIButton>("_uiButton1", replay, 150, -100) };
		replay.ShipMovmentScript = move;
		replay.GameGUIScript = gui;
		replay._quit = quit;

		CongratsScreen congrats = Screen<CongratsScreen>("CongratsScreen");
		congrats.score = Add<SpriteText>("score", congrats, 0, -60);
		congrats.scoreToggleBtn = Add<UIStateToggleBtn>("scoreToggleBtn", congrats, 0, 100);
		// The spellings "State0" and "State1" have no space, and SetToggleState matches names
		// exactly. A name not in the array leaves StateNum as it is.
		congrats.scoreToggleBtn.states = new string[] { "State0", "State1" };
		congrats.ReplayScript = replay;
		animation.CongratsScreenScript = congrats;
		move.CongratsScreenScript = congrats;

		NewHighScore high = Screen<NewHighScore>("NewHighScore");
		high.ScoreText = Add<SpriteText>("ScoreText", high);
		high.BatteryLevelScript = battery;
		high.CongratsScreenScript = congrats;
		high.ChargeScript = charge;
		high.effects = effects;
		animation.highScoreScript = high;
		move.highScoreScript = high;
		battery.highScoreScript = high;
		charge.NewHighScoreScript = high;

		GameOver over = Screen<GameOver>("GameOver");
		// GameOver and ResumeGame both have "btns0" and "btns1". A tap reaches the one whose
		// screen passes Tap's checks first.
		over.btns = new UIButton[] { Add<UIButton>("btns0", over, -150, -100), Add<UIButton>("btns1", over, 150, -100) };
		over.ship = ship;
		over.GameMenuScript = gui;
		over.GamePauseScript = pause;
		over.NewHighScoreScript = high;
		over.shipMovmentScript = move;
		over.BlockerScript = blocker;
		charge.GameOverScript = over;

		ResumeGame resume = Screen<ResumeGame>("ResumeGame");
		resume.btns = new UIButton[] { Add<UIButton>("btns0", resume, -150, -100), Add<UIButton>("btns1", resume, 150, -100) };
		resume.GameMenuScript = gui;
		resume.shipMovmentScript = move;
		resume.animationScript = animation;

		NextLevel next = Screen<NextLevel>("NextLevel");
		NextLevelAnimation nextAnimation = Screen<NextLevelAnimation>("NextLevelAnimation");
		nextAnimation.gameObject.AddComponent<Renderer>();
		nextAnimation.fireworks = fireworks;
		nextAnimation.NextLevelScript = next;
		next.okBtn = Add<UIButton>("okBtn", next, 0, -150);
		next.batteryLevelScript = battery;
		next.NextLevelAnimationScript = nextAnimation;
		next.GameMenuScript = gui;
		next.shipMovmentScript = move;
		battery.NextLevelAnimationScript = nextAnimation;

		// These links are filled in last, once every object they point to has been made.
		position.Battery = gui.score;
		position.Charger = gui.charger;
		position.SliderLine = sliderLine;
		position.BatteryScore = battery.scoreCount;
		position.SliderLineText = charge.sliderText;
		position.maxVal = charge.maximum;
		position.minVal = charge.minimum;
		position._animation = animation;
		position.shipMovmentScript = move;
		position.GameGUIScript = gui;
		position.bgCamera = bgCamera;

		StarFall fall = Make("StarFall").AddComponent<StarFall>();
		// The bubble prefab is what StarFall spawns, with no_of_stars set to 2.
		fall.stars = Bubble();
		fall.no_of_stars = 2;
		position.StarFallScript = fall;
		BonusPlay bonus = Make("BonusPlay").AddComponent<BonusPlay>();
		bonus.bonus = Bonus();
		bonus.tripleBonusText = TripleText();

		HighScore banner = Make("HighScore").AddComponent<HighScore>();
		banner.effects = effects;
		banner.HscoreAnim = Make("HscoreAnim");
		// HscoreAnim and ChargerBlast are made with Make, not Screen, so they are added to screens
		// by hand. That way State lists them as screens while active and in view.
		screens.Add("HscoreAnim");
		banner.HscoreAnim.AddComponent<Animator>();
		banner.newHighScoreScript = high;
		GameObject blast = Make("ChargerBlast");
		screens.Add("ChargerBlast");
		blast.AddComponent<Animator>();
		blast.AddComponent<ChargerBlast>().Charge = charge.gameObject;
		StarField starField = Make("StarField").AddComponent<StarField>();
		starField._starField = Add<ParticleSystem>("_starField", starField);
		// An infinite duration means elapsed >= duration is never true, so the star fields stay
		// alive once started.
		starField._starField.duration = float.PositiveInfinity;
		starField._disStarField = Add<ParticleSystem>("_disStarField", starField);
		starField._disStarField.duration = float.PositiveInfinity;
	}

	/// <summary>
	/// The yes and no buttons sit 120 UI units each side of centre and 60 below it.
	/// </summary>
	static GameObject QuitPrompt()
	{
		qiutConfirm prompt = Screen<qiutConfirm>("quitPrompt");
		prompt.yesBtn = Add<UIButton>("yesBtn", prompt, -120, -60);
		prompt.noBtn = Add<UIButton>("noBtn", prompt, 120, -60);
		return Engine.MakePrefab(prompt.gameObject);
	}

	static GameObject Bubble()
	{
		GameObject go = Make("Bubble");
		go.tag = "star";
		go.AddComponent<Collider2D>().radius = 0.4f;
		StarsRespawn bubble = go.AddComponent<StarsRespawn>();
		bubble.numbers = Add<SpriteText>("numbers", bubble);
		bubble.Bubbles = Add<UIStateToggleBtn>("Bubbles", bubble);
		// Five states give StateNum 0 to 4. A tap moves to the next and wraps from 4 to 0.
		bubble.Bubbles.states = new string[] { "State 0", "State 1", "State 2", "State 3", "State 4" };
		return Engine.MakePrefab(go);
	}

	/// <summary>
	/// The pickup has one child, its sprite, so the triple text parented to it is child 1.
	/// </summary>
	static GameObject Bonus()
	{
		GameObject go = Make("bonus");
		go.AddComponent<Collider2D>().radius = 0.45f;
		BonusDestroy bonus = go.AddComponent<BonusDestroy>();
		bonus.alien = Make("alien", go);
		bonus.alien.AddComponent<SpriteRenderer>();
		// Five sprites, named bonus0 to bonus4.
		bonus.bonus = new Sprite[5];
		for(int i = 0; i < bonus.bonus.Length; i++)
			bonus.bonus[i] = new Sprite { name = "bonus" + i };
		return Engine.MakePrefab(go);
	}

	static GameObject TripleText()
	{
		// z = -0.01 puts the text just in front of the plane at z = 0.
		GameObject go = Make("tripleBonusText", null, 0, 0, -0.01f);
		// The text is on the same object as TripleBonus, so the script's tripleText is its own
		// component.
		go.AddComponent<TripleBonus>().tripleText = go.AddComponent<SpriteText>();
		return Engine.MakePrefab(go);
	}

	/// <summary>
	/// The ParticleSystem starts on its first Tick because playOnAwake is true by default.
	/// CFX_AutoDestructShuriken is the component State checks to list "effect NAME".
	/// </summary>
	static GameObject Effect(string name, float seconds)
	{
		GameObject go = Make(name);
		go.AddComponent<ParticleSystem>().duration = seconds;
		go.AddComponent<CFX_AutoDestructShuriken>();
		return Engine.MakePrefab(go);
	}

	/// <summary>
	/// Recording the name lets State report the object as a screen. State strips "(Clone)" before
	/// the lookup, so prefab instances match too.
	/// </summary>
	static T Screen<T>(string name) where T : Component, new()
	{
		screens.Add(name);
		return Make(name).AddComponent<T>();
	}

	/// <summary>
	/// A null parent makes a root object. Otherwise the new object is parented to the component's
	/// GameObject.
	/// </summary>
	static T Add<T>(string name, Component parent, float x = 0, float y = 0) where T : Component, new()
	{
		return Make(name, parent == null ? null : parent.gameObject, x, y).AddComponent<T>();
	}

	static T Add<T>(string name, GameObject parent, float x = 0, float y = 0) where T : Component, new()
	{
		return Make(name, parent, x, y).AddComponent<T>();
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		// The position is local. With no parent, it is the object's position in its own units, UI
		// or world.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
}
