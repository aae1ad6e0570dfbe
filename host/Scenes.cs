// The host's layouts of the game's five scenes, in code: the objects the scripts find by name, the
// components they get and the public fields wired. Dialogs that the code opens start hidden. There
// is no art: sprites, materials, clips and effects are blank placeholders.
using System;
using UnityEngine;

public static class Scenes {
	public static void Lay(string scene) {
		switch (scene) {
		case "MainMenu": MainMenu(); break;
		case "LevelSelection": LevelSelection(); break;
		case "Time Mode": TimeMode(); break;
		case "ModeSelection": ModeSelection(); break;
		case "BullScene": BullScene(); break;
		}
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static T Add<T>(GameObject g) where T : Component, new() {
		return g.AddComponent<T>();
	}

	static GameObject Button(string name, GameObject parent = null) {
		return Add<DialogButton>(Make(name, parent)).gameObject;
	}

	static GameObject Icon(string name, string sprite) {
		GameObject g = Button(name);
		Add<SpriteRenderer>(g).sprite = Resources.Load(sprite, typeof(Sprite)) as Sprite;
		return g;
	}

	static void Sound(string name) {
		Add<AudioSource>(Make(name));
	}

	static GameObject Text(string name, GameObject parent = null) {
		return Add<TextMesh>(Make(name, parent)).gameObject;
	}

	static void Clips(Animation animation, params object[] namesAndLengths) {
		for (int i = 0; i < namesAndLengths.Length; i += 2)
			animation.clips[(string)namesAndLengths[i]] = new AnimationState { length = (float)namesAndLengths[i + 1] };
	}

	/// <summary>Level n: target 50n, time 60 + 30n seconds, a spawn point of its own.</summary>
	static void LevelTable(GameObject holder) {
		Levels levels = Add<Levels>(holder);
		levels.lInfo = new LevelInfo[20];
		for (int n = 1; n <= 20; n++)
			levels.lInfo[n - 1] = new LevelInfo { targetScore = 50 * n, timeLimit = 60 + 30 * n,
					randomPoistion = Make("SpawnPoint" + n, holder, 10 * n, 0, 400 - 15 * n) };
	}

	static void MainMenu() {
		Sound("MainMenuSound");
		Sound("btnClickSound");
		MainMenuClickListener menu = Add<MainMenuClickListener>(Make("MainMenu"));
		menu.play = Button("play");
		menu.sound = Icon("sound", "music");
		menu.rateus = Button("rateus");
		menu.moreapp = Button("moreapp");
		menu.setting = Icon("setting", "settings");
		menu.effects = Icon("effects", "volume");
		menu.FB = Button("FB");
		menu.Rate = Make("Rate");
		GameObject dialog = Make("RateUs", menu.Rate);
		RateUsMenuButtons rate = Add<RateUsMenuButtons>(dialog);
		rate.NotNow = Button("NotNow", dialog);
		rate.Rate = Button("RateNow", dialog);
		rate.RateUs = dialog;
		rate.playButton = menu.play;
		rate.soundButton = menu.sound;
		rate.rateButton = menu.rateus;
		rate.moreappButton = menu.moreapp;
		rate.settingButton = menu.setting;
		rate.effectsButton = menu.effects;
		rate.FBButton = menu.FB;
		rate.RateButton = menu.Rate;
		menu.Rate.SetActive(false);
		GameObject rhino = Make("rhino");
		Clips(Add<Animation>(rhino), "Idle Eating", 3f, "Lie Down", 2.5f, "Sleeping", 4f, "Wake Up", 3f);
		Add<RhinoAnimations>(rhino);
	}

	static void LevelSelection() {
		Sound("MainMenuSound");
		Sound("btnClickSound");
		GameObject holder = Make("LevelSelection");
		LevelSelctionClickListener selection = Add<LevelSelctionClickListener>(holder);
		LevelTable(holder);
		GameObject buttons = Make("Levels"), locks = Make("LevelsLocked");
		for (int i = 0; i < 20; i++) {
			Button("Level" + (i + 1), buttons).GetComponent<DialogButton>().Tagging = i;
			Make("Lock" + (i + 1), locks);
		}
		selection.lockeddialog = Make("LockedDialog");
		selection.OK = Button("OK", selection.lockeddialog);
		selection.back = Button("back");
		selection.watchVideo = Button("watchVideo");
		selection.lockeddialog.SetActive(false);
	}

	static void ModeSelection() {
		Sound("mm");
		Sound("button");
		modeselection mode = Add<modeselection>(Make("ModeSelection"));
		mode.FreeMode = Button("FreeMode");
		mode.ChallengeMode = Button("ChallengeMode");
	}

	static void BullScene() {
		BullScene viewer = Add<BullScene>(Make("BullScene"));
		viewer.material0 = new Material { name = "material0" };
		viewer.material1 = new Material { name = "material1" };
		viewer.material2 = new Material { name = "material2" };
		viewer.bullLow = Bull("bullLow", viewer.material1);
		viewer.bullHigh = Bull("bullHigh", viewer.material1);
		viewer.animationText = Add<GUIText>(Make("AnimationName"));
		viewer.bullLow.SetActive(false);
	}

	static GameObject Bull(string name, Material material) {
		GameObject bull = Make(name);
		Add<Animator>(bull);
		Add<Renderer>(Make("bull", bull)).material = material;
		return bull;
	}

	/// <summary>PlayerSetup comes first: its scripts find the controls before the objective dialog hides them.</summary>
	static void TimeMode() {
		GameObject setup = Make("PlayerSetup");
		Add<CharacterController>(setup);
		Controller3D controller = Add<Controller3D>(setup);
		Add<stopmovement>(setup);
		GameObject player = Make("Player", setup);
		player.tag = "Player";
		Add<Collider>(player);
		Clips(Add<Animation>(player), "Idle", 1f, "Walk", 1f, "Run", 0.7f);
		ClickListeners game = Add<ClickListeners>(player);
		GameObject detonator = Engine.Prefab("Detonator");
		Add<Detonator>(detonator);
		GameObject viewPoint = Make("CameraViewPoint", setup);
		Add<MyDetonator>(viewPoint).currentDetonator = detonator;
		GameObject camera = Make("Camera", null, 0, 5, -10);
		Add<Camera>(camera);
		Add<SmoothFollowCSharp>(camera).target = viewPoint.transform;

		GameObject pause = Make("pause"), controls = Make("controls"), jump = Make("jump");
		GameObject pauseButton = Button("PauseButton", pause);
		GameObject joystick = Make("CNJoystickMovement", controls);
		controller.player = player;
		controller.MovementJoystick = Add<CNJoystick>(joystick);
		GameObject jumpButton = Button("JumpButton", jump), blastButton = Button("BlastButton", jump);
		Text("Time");
		Text("Score");
		GameObject textDisplay = Text("TextDisplay");
		foreach (string sound in new[] { "btnClickSound", "GameplaySound", "LevelCompleteSound", "LevelFailSound", "Explosion" })
			Sound(sound);
		GameObject charge = Make("smallElephant");
		LevelTable(Make("Levels"));

		GameObject objective = Make("Objective");
		Text("dText", objective);
		Text("lvno", objective);
		ObjectiveDialogButtons ok = Add<ObjectiveDialogButtons>(objective);
		ok.pause = pause;
		ok.contorls = controls;
		ok.jump = jump;
		ok.OK = Button("OK", objective);
		ok.objectiveDialog = objective;
		ok.JumpButton = jumpButton;
		ok.BlastButton = blastButton;
		ok.pauseButton = pauseButton;

		GameObject pauseDialog = Make("PauseMenu");
		PauseMenuButtons paused = Add<PauseMenuButtons>(pauseDialog);
		Dialog(paused, pauseDialog, pause, controls, jump, pauseDialog, player);
		paused.resume = Button("Resume", pauseDialog);
		paused.jumpBtn = jumpButton;
		GameObject over = Make("GameOver");
		Dialog(Add<GameoverMenuButtons>(over), over, pause, controls, jump, pauseDialog, player);
		GameObject win = Make("GameWin");
		GamewinMenuButtons won = Add<GamewinMenuButtons>(win);
		Dialog(won, win, pause, controls, jump, pauseDialog, player);
		won.Next = Button("Next", win);
		foreach (GameObject dialog in new[] { pauseDialog, over, win })
			dialog.SetActive(false);

		game.pause = pause;
		game.contorls = controls;
		game.jump = jump;
		game.player = player.transform;
		game.playerSetup = setup;
		game.textDisplay = textDisplay;
		game.BlastButton = blastButton;
		game.smallElephant = charge;
		game.pauseButton = pauseButton;
		game.PauseObject = pauseDialog;
		game.GameOverObject = over;
		game.GameWinOBJ = win;
		game.ObjectiveObj = objective;

		Add<MyDetonator>(Smash("Car", "Car", 25, textDisplay, 120, 330)).currentDetonator = detonator;
		Smash("Wall", "Wall", 10, textDisplay, 70, 300);
		Smash("TrashBox", "TrashBox", 10, textDisplay, 90, 160);
		Smash("Tree", "Tree", 15, textDisplay, 150, 120);
		Smash("Man", "Human", 20, textDisplay, 130, 250);
	}

	/// <summary>The pause, game over and win dialogs share these fields and buttons.</summary>
	static void Dialog(dynamic buttons, GameObject dialog, GameObject pause, GameObject controls, GameObject jump,
			GameObject pauseDialog, GameObject player) {
		buttons.pause = pause;
		buttons.contorls = controls;
		buttons.jump = jump;
		buttons.PauseObj = pauseDialog;
		buttons.player = player;
		buttons.MainMenuButton = Button("MainMenu", dialog);
		buttons.restart = Button("Restart", dialog);
	}

	static GameObject Smash(string name, string tag, int score, GameObject textDisplay, float x, float z) {
		GameObject g = Make(name, null, x, 0, z);
		g.tag = tag;
		Add<Collider>(g);
		Collisionwithobjects smash = Add<Collisionwithobjects>(g);
		smash.score = score;
		smash.textdisplay = textDisplay;
		smash.hitClip = new AudioClip { name = "hit" };
		return g;
	}
}
