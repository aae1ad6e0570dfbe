/*
 * Checks the animation clips on the menu rhino and the player, the bull viewer's GUI buttons and
 * slider, and StaticVariables.resetValues. The gui command sets GUI.pressed, which Button compares
 * with each label. The slider command sets GUI.slider, which HorizontalSlider returns in place of
 * the current value.
 */
using UnityEngine;
using Xunit;

/// <summary>The animation calls, the bull viewer and resetValues.</summary>
public class ViewerTests : GameTest {
	/// <summary>
	/// Reads the name of the clip the Animation component is playing.
	/// </summary>
	static string Clip(string name) {
		return GameObject.Find(name).GetComponent<Animation>().playing;
	}

	[Fact]
	public void RhinoCyclesThroughItsClips() {
		Assert.Equal("Idle Eating", Clip("rhino"));
		Run("wait 4");
		Assert.Equal("Lie Down", Clip("rhino"));
		Run("wait 2.5");
		Assert.Equal("Sleeping", Clip("rhino"));
		Run("wait 8");
		Assert.Equal("Wake Up", Clip("rhino"));
		Run("wait 3");
		Assert.Equal("Idle Eating", Clip("rhino"));
	}

	[Fact]
	public void AnimationEventsPlayThePlayersClips() {
		Level(1, "send PlayerSetup runWalkAnim 1");
		Assert.Equal("Run", Clip("Player"));
		Run("send PlayerSetup runWalkAnim 0");
		Assert.Equal("Walk", Clip("Player"));
		Run("send PlayerSetup runIdleAnim");
		Assert.Equal("Idle", Clip("Player"));
	}

	/// <summary>
	/// Searches Engine.objects so that the model not shown is checked too. A null Animator state
	/// counts as BullIdle.
	/// </summary>
	static void Showing(string animation, float speed, string material) {
		Assert.Equal(animation, GameObject.Find("AnimationName").GetComponent<GUIText>().text);
		foreach (string bull in new[] { "bullLow", "bullHigh" }) {
			GameObject model = Engine.objects.Find(g => g.name == bull);
			Assert.Equal(animation, model.GetComponent<Animator>().state ?? "BullIdle");
			Assert.Equal(speed, model.GetComponent<Animator>().speed);
			Assert.Equal(material, model.transform.FindChild("bull").renderer.material.name);
		}
	}

	[Fact]
	public void BullViewerStepsAndWrapsBothWays() {
		Run("load BullScene");
		Showing("BullIdle", 1, "material1");
		Run("gui Previous animation");
		Showing("BullDeath", 1, "material1");
		Run("gui Next animation", "gui Next animation");
		Showing("BullGrazing", 1, "material1");
		Run("slider 2");
		Showing("BullGrazing", 2, "material1");
		Run("gui Low Poly");
		Assert.True(Shown("bullLow") && !Shown("bullHigh"));
		Showing("BullGrazing", 1, "material1");
		Run("gui Normal");
		Assert.True(Shown("bullHigh") && !Shown("bullLow"));
		Run("gui Previous material", "gui Previous material");
		Showing("BullGrazing", 1, "material2");
		Run("gui Next material");
		Showing("BullGrazing", 1, "material0");
	}

	[Fact]
	public void ResetValuesResetsTheRoundAndKeepsTheRest() {
		StaticVariables.score = 40;
		StaticVariables.timeFloat = 3;
		StaticVariables.game_Pause = true;
		StaticVariables.currentLevel = 7;
		StaticVariables.isSound = false;
		StaticVariables.gameMode = 1;
		StaticVariables.resetValues();
		Assert.Equal(0, StaticVariables.score);
		Assert.Equal(60, StaticVariables.timeFloat);
		Assert.False(StaticVariables.game_Pause);
		Assert.Equal(7, StaticVariables.currentLevel);
		Assert.False(StaticVariables.isSound);
		Assert.Equal(1, StaticVariables.gameMode);
	}
}
