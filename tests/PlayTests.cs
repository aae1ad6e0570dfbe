/*
 * Plays the Time Mode scene through the menus. Level stores LevelsUnlocked as the larger of n - 1
 * and the saved value, loads level selection and clicks level n. Inside the level, click OK closes
 * the objective panel and starts play. The hit, enter, drag and wait commands drive collisions,
 * the joystick and the clock, and results are read back from TextMesh text, transforms,
 * PlayerPrefs and StaticVariables. Several tests write StaticVariables.score directly and then
 * wait briefly, so the win check runs on a later step.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The gameplay scene "Time Mode", reached through the menus.</summary>
public class PlayTests : GameTest {
	[Fact]
	public void LevelStartsWithItsObjectiveAndOkShowsTheControls() {
		Level(2);
		Assert.Equal("Score 100 in \n 02 Minutes", Text("dText"));
		Assert.Equal("2", Text("lvno"));
		Assert.False(Shown("controls") || Shown("jump") || Shown("pause"));
		Run("click OK");
		Assert.False(Shown("Objective"));
		Assert.True(Shown("CNJoystickMovement") && Shown("BlastButton") && Shown("PauseButton"));
		Assert.Equal("0/100", Text("Score"));
	}

	[Fact]
	public void SpawnPointIsOneOfFiveAndEachIsUsed() {
		PlayerPrefs.SetInt("targetScore", 50);
		PlayerPrefs.SetInt("timeLimit", 90);
		HashSet<Vector3> points = new HashSet<Vector3>();
		for (int i = 0; i < 60; i++) {
			Run("load Time Mode");
			points.Add(Position("PlayerSetup"));
		}
		Assert.Equal(5, points.Count);
		Assert.Contains(new Vector3(126.9f, 0, 251.4f), points);
		Assert.Equal("Score 50 in \n 01 Min, 30 Sec", Text("dText"));
	}

	[Fact]
	public void JoystickMovesTheRigOnTheGroundAndTheCameraFollows() {
		Level(1, "click OK");
		Vector3 start = Position("PlayerSetup"), camera = Position("Camera");
		Run("drag 0 1", "wait 1");
		Vector3 moved = Position("PlayerSetup") - start;
		// sqrMagnitude is squared, so its root gives the distance travelled.
		Assert.InRange(System.Math.Sqrt(moved.sqrMagnitude), 5, 5.2);
		Assert.Equal(0, Position("PlayerSetup").y);
		Vector3 facing = GameObject.Find("Player").transform.forward;
		// The ground-plane dot product must exceed 4.5, 90 percent of a 5-unit move, so the
		// displacement runs close to the direction the Player faces.
		Assert.True(facing.x * moved.x + facing.z * moved.z > 0.9f * 5);
		Assert.Equal(GameObject.Find("Player").transform.eulerAngles.y, GameObject.Find("CameraViewPoint").transform.eulerAngles.y, 1);
		Assert.NotEqual(camera, Position("Camera"));
		Run("wait 1");
		Assert.InRange((Position("Camera") - Position("PlayerSetup")).sqrMagnitude, 10 * 10, 14 * 14);
		Run("drag 0 0");
		start = Position("PlayerSetup");
		GameObject.Find("PlayerSetup").transform.position = start + Vector3.up * 2;
		Run("wait 1");
		Assert.Equal(start, Position("PlayerSetup"));
	}

	[Fact]
	public void WallScoresOnEveryHitCarOnceEachWithItsEffect() {
		Level(3, "click OK");
		Run("hit Wall");
		Assert.Equal("10/150", Text("Score"));
		Assert.Equal("Wall + 10", Text("TextDisplay"));
		Assert.True(Shown("wallhit(Clone)"));
		Run("hit Wall");
		Assert.Equal("20/150", Text("Score"));
		Assert.Contains("explosion at (120.0, 0.0, 330.0)", Run("hit Car"));
		Assert.Equal("45/150", Text("Score"));
		Run("hit Car", "hit TrashBox", "hit Tree");
		Assert.Equal("70/150", Text("Score"));
		Assert.True(Shown("steelhit(Clone)") && Shown("fireworks(Clone)"));
		Assert.True(Shown("Car"));
		Run("wait 1.5");
		Assert.False(Shown("Car"));
		Assert.Equal("", Text("TextDisplay"));
	}

	[Fact]
	public void TriggerObjectsScoreVanishAndLeaveBlood() {
		Level(1, "click OK", "enter Man");
		Assert.Equal("20/50", Text("Score"));
		Assert.Equal("Human + 20", Text("TextDisplay"));
		Run("wait 0.3");
		Assert.False(Shown("Man"));
		Assert.True(Shown("particles/BloodSplat/Blood(Clone)"));
	}

	[Fact]
	public void ObjectsWithoutAHitClipStillScoreAndVanish() {
		System.Action<string> layout = Engine.layout;
		Engine.layout = name => {
			layout(name);
			foreach (GameObject g in Engine.objects)
				if (g.GetComponent<Collisionwithobjects>() != null)
					g.GetComponent<Collisionwithobjects>().hitClip = null;
		};
		Level(1, "click OK", "enter Man", "hit Car", "wait 1");
		Assert.Equal("45/50", Text("Score"));
		Assert.False(Shown("Man") || Shown("Car"));
	}

	[Fact]
	public void ScoreIsCappedAtTheTarget() {
		Level(1, "click OK");
		StaticVariables.score = 45;
		Run("hit Wall");
		Assert.Equal(50, StaticVariables.score);
		Assert.True(Shown("GameWin"));
	}

	[Fact]
	public void BlastLaunchesFromThePlayerAndExplodesTwoSecondsLater() {
		Level(1, "click OK");
		Vector3 player = Position("Player");
		Run("click BlastButton");
		Assert.Equal(4.07f, Position("smallElephant").y, 1);
		Run("wait 1", "click BlastButton");
		string blast = Run("wait 1");
		Assert.Equal(2, blast.Split("explosion at").Length);
		Assert.Contains("play Explosion", blast);
		Assert.False(Shown("smallElephant"));
		Assert.True(GameObject.Find("Player").GetComponent<ClickListeners>().isBlastReady);
		Vector3 at = GameObject.Find("Detonator(Clone)").transform.position;
		Assert.Equal(player.x, at.x, 1);
		Assert.InRange(at.z - player.z, 30, 40);
		Run("click BlastButton", "wait 1", "click PauseButton", "click Resume");
		Assert.Contains("explosion at", Run("wait 2"));
		Assert.True(GameObject.Find("Player").GetComponent<ClickListeners>().isBlastReady);
	}

	[Fact]
	public void TimerCountsDownAndRunningOutOpensGameOver() {
		Level(1, "click OK", "wait 1");
		Assert.Equal("01:28", Text("Time"));
		string end = Run("wait 89.5");
		Assert.True(Shown("GameOver"));
		Assert.Contains("play LevelFailSound", end);
		Assert.False(Shown("Player") || Shown("pause") || Shown("controls"));
	}

	[Fact]
	public void FreeModeHasNoTimer() {
		StaticVariables.gameMode = 1;
		Level(1, "click OK", "wait 91");
		Assert.Equal("", Text("Time"));
		Assert.False(Shown("GameOver"));
	}

	[Fact]
	public void WinOpensTheDialogAndUnlocksOnlyTheLevelAfterTheHighest() {
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		Level(2, "click OK");
		StaticVariables.score = 100;
		string win = Run("wait 0.1");
		Assert.True(Shown("GameWin"));
		Assert.Contains("play LevelCompleteSound", win);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
		Run("click MainMenu");
		Level(4, "click OK");
		StaticVariables.score = 200;
		Run("wait 0.1");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void PauseFreezesPlayUntilResume() {
		Level(1, "click OK", "drag 0 1", "wait 0.5");
		Assert.Contains("ad: screen PauseScene", Run("click PauseButton"));
		Assert.True(Shown("PauseMenu") && StaticVariables.game_Pause);
		Assert.False(Shown("Player") || Shown("controls") || Shown("jump") || Shown("pause"));
		Vector3 rig = Position("PlayerSetup"), camera = Position("Camera");
		string time = Text("Time");
		Run("wait 1");
		Assert.Equal(rig, Position("PlayerSetup"));
		Assert.Equal(camera, Position("Camera"));
		Assert.Equal(time, Text("Time"));
		Run("click Resume", "drag 0 1", "wait 0.5");
		Assert.False(StaticVariables.game_Pause || Shown("PauseMenu"));
		Assert.NotEqual(rig, Position("PlayerSetup"));
		Assert.NotEqual(camera, Position("Camera"));
		Assert.NotEqual(time, Text("Time"));
		Run("click PauseButton", "click Restart");
		Assert.True(Shown("Objective"));
		Assert.False(StaticVariables.game_Pause);
		Run("click OK", "click PauseButton", "click MainMenu");
		Assert.True(Shown("rhino"));
		Assert.False(StaticVariables.game_Pause);
	}

	[Fact]
	public void GameOverPacesInterstitialsRestartsAndLeaves() {
		string first = Level(1, "click OK", "wait 91");
		Assert.Equal(2, PlayerPrefs.GetInt("GameOver"));
		Assert.Contains("ad: screen GameOver\nad: interstitial GamePlay\nad: interstitial GamePlay\n", first);
		Run("click Restart");
		Assert.True(Shown("Objective"));
		Assert.False(StaticVariables.isGameOver);
		string second = Run("click OK", "wait 91");
		Assert.Equal(3, PlayerPrefs.GetInt("GameOver"));
		Assert.Contains("ad: screen GameOver\nad: interstitial GamePlay\n", second);
		Assert.DoesNotContain("ad: interstitial GamePlay\nad: interstitial GamePlay", second);
		Run("click MainMenu");
		Assert.True(Shown("rhino"));
	}

	[Fact]
	public void WinDialogPacesInterstitialsAndNextOpensTheNextLevel() {
		Level(1, "click OK");
		StaticVariables.score = 50;
		Assert.DoesNotContain("interstitial", Run("wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameWin"));
		Run("click Next");
		Assert.Equal(2, StaticVariables.currentLevel);
		Assert.Equal(100, PlayerPrefs.GetInt("targetScore"));
		Assert.Equal(120, PlayerPrefs.GetInt("timeLimit"));
		Assert.Equal("Score 100 in \n 02 Minutes", Text("dText"));
		Run("click OK");
		StaticVariables.score = 100;
		Assert.Contains("ad: interstitial GamePlay2", Run("wait 0.1"));
		Run("click Restart");
		Assert.True(Shown("Objective"));
		Assert.Equal(0, StaticVariables.score);
		Run("click OK");
		StaticVariables.score = 100;
		Run("wait 0.1", "click MainMenu");
		Assert.True(Shown("rhino"));
	}

	[Fact]
	public void NoNextOnTheLastLevel() {
		Level(20, "click OK");
		StaticVariables.score = 1000;
		Run("wait 0.1");
		Assert.True(Shown("GameWin") && Shown("Restart"));
		Assert.False(Shown("Next"));
	}
}
