using System;
using System.IO;
using PelderixAdSdk;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game at the main menu, as the start command does, from cleared
/// PlayerPrefs and the static defaults, and drives it with the host's typed commands.
/// </summary>
public abstract class GameTest {
	readonly StringWriter output = new StringWriter();
	protected readonly string started;

	protected GameTest() {
		PlayerPrefs.DeleteAll();
		StaticVariables.resetValues();
		StaticVariables.isSound = StaticVariables.iseffects = StaticVariables.issetting = true;
		StaticVariables.isGameOver = false;
		StaticVariables.gameMode = 2;
		StaticVariables.currentLevel = 0;
		MelrovikAds.melrovikAdsSdk_initialized = false;
		Console.SetOut(output);
		Host.Start();
		started = output.ToString();
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected string Run(params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Host.Run(command);
		return output.ToString();
	}

	/// <summary>From level selection into level n, with the levels before it unlocked.</summary>
	protected string Level(int n, params string[] then) {
		PlayerPrefs.SetInt("LevelsUnlocked", Math.Max(n - 1, PlayerPrefs.GetInt("LevelsUnlocked")));
		Run("load LevelSelection", "click Level" + n);
		return Run(then);
	}

	protected static bool Shown(string name) {
		return GameObject.Find(name) != null;
	}

	protected static string Text(string name) {
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	protected static Vector3 Position(string name) {
		return GameObject.Find(name).transform.position;
	}
}
