// The host's layouts of the game's five scenes, in code: the objects the scripts find by name, the
// components they get and the public fields wired. Dialogs that the code opens start hidden. There
// is no art: sprites, materials, clips and effects are blank placeholders.
using System;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// A name it does not know lays nothing; Engine.Load rejects such names before calling here.
	/// </summary>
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
		// The parent is set before the position, so x, y and z are world coordinates. Each new
		// object joins Engine.objects, and that creation order decides which of two active objects
		// with the same name GameObject.Find returns.
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Button(string name, GameObject parent = null) {
		// The DialogButton receives the host's OnMouseDown and OnMouseUp messages and raises them
		// as touch events.
		return Make(name, parent).AddComponent<DialogButton>().gameObject;
	}

	static GameObject Icon(string name, string sprite) {
		GameObject g = Button(name);
		// A result of Resources.Load that is not a Sprite becomes null through the as cast, and
		// show then prints no sprite for the icon.
		g.AddComponent<SpriteRenderer>().sprite = Resources.Load(sprite, typeof(Sprite)) as Sprite;
		return g;
	}

	static void Sound(string name) {
		Make(name).AddComponent<AudioSource>();
	}

	static GameObject Text(string name, GameObject parent = null) {
		return Make(name, parent).AddComponent<TextMesh>().gameObject;
	}

	/// <summary>
	/// Arguments come in name and length pairs. Each length must be a float literal such as 3f,
	/// because an int fails the unboxing cast, and an odd count reads past the end.
	/// </summary>
	static void Clips(Animation animation, params object[] namesAndLengths) {
		for (int i = 0; i < namesAndLengths.Length; i += 2)
			animation.clips[(string)namesAndLengths[i]] = new AnimationState { length = (float)namesAndLengths[i + 1] };
	}

	/// <summary>Level n: target 50n, time 60 + 30n seconds, a spawn point of its own.</summary>
	static void LevelTable(GameObject holder) {
		Levels levels = holder.AddComponent<Levels>();
		levels.lInfo = new LevelInfo[20];
		// Level 3, for example, gets target 150, a 150-second limit and SpawnPoint3 at (30, 0,
		// 355) as a child of the holder.
		for (int n = 1; n <= 20; n++)
			levels.lInfo[n - 1] = new LevelInfo { targetScore = 50 * n, timeLimit = 60 + 30 * n,
					randomPoistion = Make("SpawnPoint" + n, holder, 10 * n, 0, 400 - 15 * n) };
	}

	static void MainMenu() {
		Sound("MainMenuSound");
		Sound("btnClickSound");
		MainMenuClickListener menu = Make("MainMenu").AddComponent<MainMenuClickListener>();
		menu.play = Button("play");
		menu.sound = Icon("sound", "music");
		menu.rateus = Button("rateus");
		menu.moreapp = Button("moreapp");
		menu.setting = Icon("setting", "settings");
		menu.effects = Icon("effects", "volume");
		menu.FB = Button("FB");
		menu.Rate = Make("Rate");
		GameObject dialog = Make("RateUs", menu.Rate);
		RateUsMenuButtons rate = dialog.AddComponent<RateUsMenuButtons>();
		rate.NotNow = Button("NotNow", dialog);
		rate.Rate = Button("RateNow", dialog);
		rate.RateUs = dialog;
		// The dialog holds the same button objects as the menu.
		rate.playButton = menu.play;
		rate.soundButton = menu.sound;
		rate.rateButton = menu.rateus;
		rate.moreappButton = menu.moreapp;
		rate.settingButton = menu.setting;
		rate.effectsButton = menu.effects;
		rate.FBButton = menu.FB;
		rate.RateButton = menu.Rate;
		// Rate is hidden before Engine.Load wakes the active roots, so the RateUs dialog gets
		// Awake and OnEnable only when Rate is first shown.
		menu.Rate.SetActive(false);
		GameObject rhino = Make("rhino");
		Clips(rhino.AddComponent<Animation>(), "Idle Eating", 3f, "Lie Down", 2.5f, "Sleeping", 4f, "Wake Up", 3f);
		rhino.AddComponent<RhinoAnimations>();
	}

	static void LevelSelection() {
		Sound("MainMenuSound");
		Sound("btnClickSound");
		GameObject holder = Make("LevelSelection");
		LevelSelctionClickListener selection = holder.AddComponent<LevelSelctionClickListener>();
		LevelTable(holder);
		GameObject buttons = Make("Levels"), locks = Make("LevelsLocked");
		for (int i = 0; i < 20; i++) {
			// Button Level1 gets Tagging 0, the same zero-based index that Levels.lInfo uses for
			// level 1; the Lock objects have no components of their own.
			Button("Level" + (i + 1), buttons).GetComponent<DialogButton>().Tagging = i;
			Make("Lock" + (i + 1), locks);
		}
		selection.lockeddialog = Make("LockedDialog");
		selection.OK = Button("OK", selection.lockeddialog);
		selection.back = Button("back");
		selection.watchVideo = Button("watchVideo");
		// LockedDialog and its OK button start hidden, so GameObject.Find cannot reach OK until
		// the dialog is shown.
		selection.lockeddialog.SetActive(false);
	}

	static void ModeSelection() {
		Sound("mm");
		Sound("button");
		modeselection mode = Make("ModeSelection").AddComponent<modeselection>();
		mode.FreeMode = Button("FreeMode");
		mode.ChallengeMode = Button("ChallengeMode");
	}

	static void BullScene() {
		BullScene viewer = Make("BullScene").AddComponent<BullScene>();
		viewer.material0 = new Material { name = "material0" };
		viewer.material1 = new Material { name = "material1" };
		viewer.material2 = new Material { name = "material2" };
		// Both bulls start with material1 and only bullHigh is active; material0 and material2 are
		// on no renderer at first.
		viewer.bullLow = Bull("bullLow", viewer.material1);
		viewer.bullHigh = Bull("bullHigh", viewer.material1);
		viewer.animationText = Make("AnimationName").AddComponent<GUIText>();
		viewer.bullLow.SetActive(false);
	}

	static GameObject Bull(string name, Material material) {
		GameObject bull = Make(name);
		bull.AddComponent<Animator>();
		// The Animator is on the bull's root and the material is on its child "bull", so show
		// prints the clip and the material on separate lines.
		Make("bull", bull).AddComponent<Renderer>().material = material;
		return bull;
	}

	/// <summary>PlayerSetup comes first: its scripts find the controls before the objective dialog hides them.</summary>
	static void TimeMode() {
		GameObject setup = Make("PlayerSetup");
		// The controller and movement scripts are on PlayerSetup, and Player is its child, so
		// moving the setup carries the player with it.
		setup.AddComponent<CharacterController>();
		Controller3D controller = setup.AddComponent<Controller3D>();
		setup.AddComponent<stopmovement>();
		GameObject player = Make("Player", setup);
		player.tag = "Player";
		player.AddComponent<Collider>();
		Clips(player.AddComponent<Animation>(), "Idle", 1f, "Walk", 1f, "Run", 0.7f);
		ClickListeners game = player.AddComponent<ClickListeners>();
		// Engine.Prefab takes the detonator out of the object list, so it never runs or shows;
		// MyDetonator holds it as the original to clone.
		GameObject detonator = Engine.Prefab("Detonator");
		detonator.AddComponent<Detonator>();
		GameObject viewPoint = Make("CameraViewPoint", setup);
		viewPoint.AddComponent<MyDetonator>().currentDetonator = detonator;
		GameObject camera = Make("Camera", null, 0, 5, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollowCSharp>().target = viewPoint.transform;

		GameObject pause = Make("pause"), controls = Make("controls"), jump = Make("jump");
		GameObject pauseButton = Button("PauseButton", pause);
		// The host's drag command finds the stick by this name.
		GameObject joystick = Make("CNJoystickMovement", controls);
		controller.player = player;
		controller.MovementJoystick = joystick.AddComponent<CNJoystick>();
		GameObject jumpButton = Button("JumpButton", jump), blastButton = Button("BlastButton", jump);
		Text("Time");
		Text("Score");
		GameObject textDisplay = Text("TextDisplay");
		foreach (string sound in new[] { "btnClickSound", "GameplaySound", "LevelCompleteSound", "LevelFailSound", "Explosion" })
			Sound(sound);
		GameObject charge = Make("smallElephant");
		// This second table makes SpawnPoint1 to SpawnPoint20 under its own holder, at the same
		// positions as in LevelSelection.
		LevelTable(Make("Levels"));

		// Unlike the three dialogs below, Objective stays shown, so its buttons can be clicked
		// when the scene starts.
		GameObject objective = Make("Objective");
		Text("dText", objective);
		Text("lvno", objective);
		ObjectiveDialogButtons ok = objective.AddComponent<ObjectiveDialogButtons>();
		ok.pause = pause;
		ok.contorls = controls;
		ok.jump = jump;
		ok.OK = Button("OK", objective);
		ok.objectiveDialog = objective;
		ok.JumpButton = jumpButton;
		ok.BlastButton = blastButton;
		ok.pauseButton = pauseButton;

		GameObject pauseDialog = Make("PauseMenu");
		PauseMenuButtons paused = pauseDialog.AddComponent<PauseMenuButtons>();
		// The pause dialog is passed as its own PauseObj, and the game over and win dialogs get it
		// too.
		Dialog(paused, pauseDialog, pause, controls, jump, pauseDialog, player);
		paused.resume = Button("Resume", pauseDialog);
		paused.jumpBtn = jumpButton;
		GameObject over = Make("GameOver");
		Dialog(over.AddComponent<GameoverMenuButtons>(), over, pause, controls, jump, pauseDialog, player);
		GameObject win = Make("GameWin");
		GamewinMenuButtons won = win.AddComponent<GamewinMenuButtons>();
		Dialog(won, win, pause, controls, jump, pauseDialog, player);
		won.Next = Button("Next", win);
		// These dialogs are hidden after every reference is wired, so their scripts wake only when
		// the game shows them.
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

		// Only the Car gets a MyDetonator, and it shares the detonator prefab with the camera
		// viewpoint. The Car stands at (120, 0, 330) and scores 25.
		Smash("Car", "Car", 25, textDisplay, 120, 330).AddComponent<MyDetonator>().currentDetonator = detonator;
		Smash("Wall", "Wall", 10, textDisplay, 70, 300);
		Smash("TrashBox", "TrashBox", 10, textDisplay, 90, 160);
		Smash("Tree", "Tree", 15, textDisplay, 150, 120);
		Smash("Man", "Human", 20, textDisplay, 130, 250);
	}

	/// <summary>The pause, game over and win dialogs share these fields and buttons.</summary>
	static void Dialog(dynamic buttons, GameObject dialog, GameObject pause, GameObject controls, GameObject jump,
			GameObject pauseDialog, GameObject player) {
		// dynamic binds each assignment by field name at run time, so one method fills all three
		// button classes; a class that lacks one of these fields throws during layout.
		buttons.pause = pause;
		buttons.contorls = controls;
		buttons.jump = jump;
		buttons.PauseObj = pauseDialog;
		buttons.player = player;
		// Each dialog gets its own MainMenu and Restart buttons. While only one dialog is shown,
		// GameObject.Find on either name reaches that dialog's button.
		buttons.MainMenuButton = Button("MainMenu", dialog);
		buttons.restart = Button("Restart", dialog);
	}

	static GameObject Smash(string name, string tag, int score, GameObject textDisplay, float x, float z) {
		GameObject g = Make(name, null, x, 0, z);
		// The tag can differ from the name: Man is tagged Human.
		g.tag = tag;
		g.AddComponent<Collider>();
		Collisionwithobjects smash = g.AddComponent<Collisionwithobjects>();
		smash.score = score;
		smash.textdisplay = textDisplay;
		smash.hitClip = new AudioClip { name = "hit" };
		return g;
	}
}
