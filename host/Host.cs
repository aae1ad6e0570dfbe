// The host's part of what Unity does: starts the game at the main menu and turns typed commands,
// one a line, into touches, keys, joystick, collisions and time.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	const float FrameTime = 1 / 60f;

	/// <summary>
	/// Reads one command a line until a command returns false, and the end of input counts as quit.
	/// A number that fails to parse or a missing word is printed as a bad command and the loop goes
	/// on, while any other exception ends the program.
	/// </summary>
	static void Main() {
		Start();
		for (bool running = true; running; ) {
			string line = Console.ReadLine() ?? "quit";
			try {
				running = Run(line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("bad command: " + line);
			}
		}
	}

	/// <summary>Lays out scene 0 and runs its first frame.</summary>
	public static void Start() {
		// The order of this array gives each scene its build index, so MainMenu is level 0;
		// Scenes.Lay lays out these same five names.
		Engine.levels = new[] { "MainMenu", "LevelSelection", "Time Mode", "ModeSelection", "BullScene" };
		Engine.layout = Scenes.Lay;
		Engine.Load("MainMenu");
		Frames(1);
	}

	/// <summary>Applies one command, then runs at least one frame; false after quit.</summary>
	public static bool Run(string line) {
		// Splitting at most once keeps the rest whole, so "load Time Mode" passes the scene name
		// with its space.
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		int frames = 1;
		GameObject target;
		switch (words[0]) {
		case "click":
			if ((target = Active(rest)) == null) return true;
			target.SendMessage("OnMouseDown");
			target.SendMessage("OnMouseUp");
			break;
		case "key":
			Input.down = rest;
			// Frames clears Input.down after the first frame and moves it to Input.up, so the key
			// is seen down in one frame and released in the next.
			frames = 2;
			break;
		case "drag":
			if ((target = Active("CNJoystickMovement")) == null) return true;
			string[] xy = rest.Split(' ');
			CNJoystick joystick = target.GetComponent<CNJoystick>();
			joystick.drag = new Vector3(Number(xy[0]), Number(xy[1]), 0);
			// A drag of 0 0 compares equal to zero, which lets the stick go.
			joystick.isJoyStick = joystick.drag != Vector3.zero;
			break;
		case "hit":
		case "enter":
			GameObject player = Engine.objects.Find(g => g.tag == "Player" && g.activeInHierarchy);
			if ((target = Active(rest)) == null) return true;
			if (player == null) {
				Console.WriteLine("no active player");
				return true;
			}
			if (words[0] == "hit")
				target.SendMessage("OnCollisionEnter", new Collision { collider = player.collider, gameObject = player });
			else
				target.SendMessage("OnTriggerEnter", player.collider);
			break;
		case "gui":
			GUI.pressed = rest;
			break;
		case "slider":
			GUI.slider = Number(rest);
			break;
		case "wait":
			// Each second becomes 60 frames, rounded, with at least one: "wait 2" runs 120 frames
			// and "wait 0" runs 1.
			frames = Math.Max(1, (int)Math.Round(Number(rest) / FrameTime));
			break;
		case "load":
			Application.LoadLevel(rest);
			break;
		case "send":
			string[] parts = rest.Split(' ');
			if ((target = Active(parts[0])) == null) return true;
			int whole;
			// The form is "send object method [argument]": an argument that parses as an integer
			// is sent as an int and any other as a string. Without the method word, parts[1]
			// throws and Main reports a bad command.
			if (parts.Length < 3)
				target.SendMessage(parts[1]);
			else if (int.TryParse(parts[2], out whole))
				target.SendMessage(parts[1], whole);
			else
				target.SendMessage(parts[1], parts[2]);
			break;
		case "show":
			if (rest == "")
				Engine.objects.FindAll(g => g.transform.parent == null).ForEach(g => Show(g.transform, ""));
			else if ((target = Active(rest)) != null)
				Show(target.transform, "");
			break;
		case "quit":
			foreach (GameObject g in Engine.objects.FindAll(g => g.activeInHierarchy))
				g.SendMessage("OnApplicationQuit");
			// Quit returns before Frames is called, so it runs no frame; an unknown command runs
			// none either.
			return false;
		default:
			Console.WriteLine("unknown command: " + line);
			return true;
		}
		Frames(frames);
		return true;
	}

	/// <summary>Runs n frames, and one more after a scene load so that the new scene has started.</summary>
	static void Frames(int n) {
		bool loaded = false;
		// A frame that ends by loading a scene keeps the loop going for one more frame, even past
		// n, so the new scene's Start runs before the next command. A load in that extra frame
		// extends the loop again.
		for (int i = 0; i < n || loaded; i++) {
			loaded = Engine.Frame(FrameTime);
			// Input and GUI values last one frame: a pressed key becomes Input.up for the
			// following frame, and presses and slider values are cleared.
			Input.up = Input.down;
			Input.down = null;
			GUI.pressed = null;
			GUI.slider = null;
		}
	}

	static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Active(string name) {
		// GameObject.Find skips hidden objects, so a command cannot reach the buttons of a closed
		// dialog.
		GameObject g = GameObject.Find(name);
		if (g == null) Console.WriteLine("no active object " + name);
		return g;
	}

	/// <summary>An active object with its position and what it shows, then its children indented.</summary>
	static void Show(Transform t, string indent) {
		GameObject g = t.gameObject;
		// A hidden object is skipped together with all of its children.
		if (!g.activeSelf) return;
		string line = indent + g.name + " " + t.position;
		TextMesh mesh = g.GetComponent<TextMesh>();
		GUIText label = g.GetComponent<GUIText>();
		SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
		Renderer renderer = g.GetComponent<Renderer>();
		Animation animation = g.GetComponent<Animation>();
		Animator animator = g.GetComponent<Animator>();
		AudioSource audio = g.audio;
		if (mesh != null) line += " text \"" + mesh.text.Replace("\n", "\\n") + "\"";
		if (label != null) line += " text \"" + label.text + "\"";
		// SpriteRenderer is also a Renderer, so a sprite renderer with no sprite falls through to
		// the else branch and prints its material if it has one.
		if (sprite != null && sprite.sprite != null) line += " sprite " + sprite.sprite.name;
		else if (renderer != null && renderer.material != null) line += " material " + renderer.material.name;
		if (animation != null && animation.isPlaying) line += " clip " + animation.playing;
		if (animator != null && animator.state != null) line += " clip " + animator.state + " speed " + animator.speed;
		if (audio != null && audio.isPlaying) line += " sound playing";
		Console.WriteLine(line);
		foreach (Transform child in t.children)
			Show(child, indent + "  ");
	}
}
