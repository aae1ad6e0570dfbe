/*
 * Drives the main menu, the rating prompt, level selection and mode selection through the host's
 * typed commands. It then checks what they print, which objects GameObject.Find can still reach,
 * and what lands in PlayerPrefs and StaticVariables. Each test begins where the GameTest
 * constructor leaves it: cleared PlayerPrefs, reset statics, sound and effects on, mode 2, and the
 * menu already started, with that start's output kept in started. Run clears the captured output
 * before its commands, so each assertion on its return value sees only the commands just run.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu, the rating prompt, level selection and mode selection.</summary>
public class MenuTests : GameTest {
	[Fact]
	public void StartSetsUpAdsOnceAndPlaysMenuMusic() {
		Assert.Contains("ad: config com.examplestudio.wildlife.rhinosimulator\nad: init\nad: banner MainMenu\nad: screen MainMenu", started);
		Assert.Contains("play MainMenuSound", started);
		string again = Run("click play", "click back");
		Assert.True(Shown("rhino"));
		Assert.Contains("ad: banner MainMenu\nad: screen MainMenu", again);
		Assert.DoesNotContain("ad: config", again);
	}

	[Fact]
	public void SettingsShowAndHideTheToggles() {
		Assert.False(Shown("sound") || Shown("effects"));
		Run("click setting");
		Assert.True(Shown("sound") && Shown("effects"));
		Run("click setting");
		Assert.False(Shown("sound") || Shown("effects"));
	}

	[Fact]
	public void MusicTogglesBothWays() {
		string off = Run("click setting", "click sound");
		Assert.False(StaticVariables.isSound);
		Assert.Equal("musicoff", GameObject.Find("sound").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("pause MainMenuSound", off);
		string on = Run("click sound");
		Assert.True(StaticVariables.isSound);
		Assert.Equal("music", GameObject.Find("sound").GetComponent<SpriteRenderer>().sprite.name);
		Assert.EndsWith("play MainMenuSound\n", on);
	}

	[Fact]
	public void EffectsToggleTheClickSoundBothWays() {
		Run("click setting");
		Assert.Contains("play btnClickSound", Run("click effects"));
		Assert.False(StaticVariables.iseffects);
		Assert.Equal("volumeoff", GameObject.Find("effects").GetComponent<SpriteRenderer>().sprite.name);
		Assert.DoesNotContain("play btnClickSound", Run("click effects"));
		Assert.True(StaticVariables.iseffects);
		Assert.Equal("volume", GameObject.Find("effects").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("play btnClickSound", Run("click FB"));
	}

	[Fact]
	public void LinksExitAdPlayAndQuit() {
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplestudio.wildlife.rhinosimulator", Run("click rateus"));
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Run("click moreapp"));
		Assert.Contains("open https://www.facebook.com/examplestudiopage", Run("click FB"));
		Assert.Contains("ad: exit ad MainMenu", Run("key escape"));
		Assert.Contains("ad: quit", Run("quit"));
		Run("click play");
		Assert.True(Shown("LevelsLocked"));
	}

	[Fact]
	public void OddVisitAsksForAnInterstitialEvenVisitShowsOnlyTheRatingPanel() {
		Assert.Contains("ad: interstitial MainMenu", started);
		Assert.False(Shown("Rate"));
		string even = Run("load MainMenu");
		Assert.DoesNotContain("interstitial", even);
		Assert.True(Shown("RateUs"));
		Assert.False(Shown("play") || Shown("setting") || Shown("FB"));
		Assert.Equal(3, PlayerPrefs.GetInt("rateDialog"));
	}

	[Fact]
	public void NotNowAndRateCloseThePromptAndBringTheMenuBack() {
		Run("load MainMenu", "click NotNow");
		Assert.False(Shown("RateUs"));
		Assert.True(Shown("play") && Shown("setting") && Shown("FB"));
		Assert.Equal(0, PlayerPrefs.GetInt("AlreadyRated"));
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplestudio.wildlife.rhinosimulator",
				Run("load MainMenu", "load MainMenu", "click RateNow"));
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
		Assert.True(Shown("play") && !Shown("RateUs"));
		Assert.Contains("ad: interstitial MainMenu", Run("load MainMenu", "load MainMenu"));
		Assert.False(Shown("RateUs"));
	}

	[Fact]
	public void LevelSelectionLocksFromSavedProgress() {
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		Run("click play");
		Assert.False(Shown("Lock1") || Shown("Lock2"));
		Assert.True(Shown("Lock3"));
		// Level4 is past the saved progress, so clicking it opens the locked dialog instead of
		// loading.
		Run("click Level4");
		Assert.True(Shown("LockedDialog"));
		Run("click OK");
		Assert.False(Shown("LockedDialog"));
		// Clearing isSound directly is enough to pause the music once time passes, without the
		// toggle being clicked.
		StaticVariables.isSound = false;
		Assert.Contains("pause MainMenuSound", Run("wait 0.1"));
		// Level 3 loads scene index 2 and writes its target, time limit and xpos before play.
		Run("click Level3");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(3, StaticVariables.currentLevel);
		Assert.Equal(150, PlayerPrefs.GetInt("targetScore"));
		Assert.Equal(150, PlayerPrefs.GetInt("timeLimit"));
		Assert.Equal(30, StaticVariables.xpos);
		Run("load LevelSelection", "click back");
		Assert.True(Shown("rhino"));
	}

	[Fact]
	public void ModeSelectionSetsTheModeAndOpensLevelSelection() {
		Assert.Contains("play button", Run("load ModeSelection", "click FreeMode"));
		Assert.Equal(1, StaticVariables.gameMode);
		Assert.True(Shown("LevelsLocked"));
		Run("load ModeSelection", "click ChallengeMode");
		Assert.Equal(2, StaticVariables.gameMode);
		Run("load ModeSelection", "key escape");
		Assert.True(Shown("rhino"));
	}
}
