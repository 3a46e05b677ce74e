/*
 * Walks the menu side of the game from a fresh start: the menu panel and banner, the options
 * drawer, the back key and quit dialog, outside links, the level selector and its locks,
 * interstitial limits, and the mission info panel that leads into the intro. Tests issue commands
 * through Play.Run and check the "panel" and "text" lines of the "show" listing or static fields
 * such as GameControllerNew.levelIndex. Where the start matters, UnityEngine.Random is seeded so
 * runs repeat. Several asserts fence a timed change between two waits.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The start: menu, quit dialog, links, level select, mission info and the run's start.
/// </summary>
public class MenuTests {

	[Fact]
	public void MenuShowsBoardsAndBannerAndTheOptionsDrawerBlocksSettings()
	{
		using Play play = new Play();
		Assert.Contains("ad: AdMob banner shown", play.printed);
		string screen = play.Run("show");
		Assert.Contains("panel menuPanel", screen);
		// At a plain start the menu counts 2 boards.
		Assert.Contains("text lifeText: 2", screen);

		// While the options drawer is open the settings button does nothing; once the drawer is
		// closed, the same tap opens settings.
		Assert.DoesNotContain("panel settingPanel", play.Run("tap optionOpenBtnClicked_menu", "tap settingBtnClicked_menu", "show"));
		Assert.Contains("panel settingPanel", play.Run("tap optionCloseBtnClicked_menu", "tap settingBtnClicked_menu", "show"));
	}

	[Fact]
	public void BackKeyOpensTheQuitDialogAndGoesBack()
	{
		using Play play = new Play();
		// The quit panel is only on screen after "wait 1". While it is open, both audio volume and
		// time scale are held at 0.
		string screen = play.Run("key escape", "wait 1", "show");
		Assert.Contains("panel quitPanel", screen);
		Assert.DoesNotContain("panel menuPanel", screen);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Time.timeScale);

		// A second escape closes the dialog and puts volume and time scale back to 1.
		screen = play.Run("key escape", "show");
		Assert.Contains("panel menuPanel", screen);
		Assert.DoesNotContain("panel quitPanel", screen);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);

		// No returns to the menu.
		Assert.Contains("panel menuPanel", play.Run("key escape", "wait 1", "tap noBtnClicked_quit", "show"));
		play.Run("key escape", "wait 1");
		// After Yes, Execute returns false, which the test takes as the run ending.
		Assert.False(play.host.Execute("tap yesBtnClicked_quit"));
	}

	[Fact]
	public void BackKeyWithTheOptionsDrawerOpenDoesNotQuit()
	{
		using Play play = new Play();
		Assert.DoesNotContain("panel quitPanel", play.Run("tap optionOpenBtnClicked_menu", "key escape", "show"));
	}

	[Fact]
	public void LinksPrintWhatTheyOpenOrShare()
	{
		using Play play = new Play();
		string printed = play.Run("tap shareBtnClicked_menu", "tap moreBtnClicked_menu", "tap contactUsBtnclicked_menu", "tap twiterBtnClicked_menu", "tap facebookBtnClicked_menu");
		Assert.Contains("share ", printed);
		// Only the start of each link is checked, so the exact addresses can change without
		// failing this.
		Assert.Contains("open https://play.google.com/store/apps/dev?id=", printed);
		Assert.Contains("open mailto:", printed);
		Assert.Contains("open https://twitter.com/", printed);
		Assert.Contains("open https://www.facebook.com/", printed);
	}

	[Fact]
	public void LevelSelectStepsOverEightLevelsAndLocksThePlayButton()
	{
		using Play play = new Play();
		string printed = play.Run("tap tapToPlayBtnClicked_menu", "show");
		Assert.Contains("panel levelPanel", printed);
		// Entering level select also shows an interstitial.
		Assert.Contains("ad: Heyzap interstitial shown", printed);
		Assert.True(Play.Object("playBtnClicked_level").activeSelf);

		play.Run("tap nextBtnClicked_Level");
		Assert.Equal(1, GameControllerNew.levelIndex);
		// trackIndex is twice levelIndex at each step checked here: 1 gives 2, and 7 gives 14. At
		// a plain start level 2 is locked: there is no play button and its first child, the lock,
		// is active.
		Assert.Equal(2, CameraMovement.trackIndex);
		Assert.False(Play.Object("playBtnClicked_level").activeSelf);
		Assert.True(Play.Object("level2").transform.GetChild(0).gameObject.activeSelf);

		play.Run("tap previousBtnClicked_Level");
		Assert.Equal(0, GameControllerNew.levelIndex);
		Assert.Equal(0, CameraMovement.trackIndex);
		// At level 0 the previous button is off screen, and the host reports that instead of
		// tapping.
		Assert.Contains("previousBtnClicked_Level is not on screen", play.Run("tap previousBtnClicked_Level"));

		// Seven next taps reach index 7, the last of eight levels; one more wraps round to index 0
		// and level1.
		for (int i = 0; i < 7; i++)
			play.Run("tap nextBtnClicked_Level");
		Assert.Equal(7, GameControllerNew.levelIndex);
		Assert.Equal(14, CameraMovement.trackIndex);
		Assert.True(Play.Object("level8").activeSelf);
		play.Run("tap nextBtnClicked_Level");
		Assert.Equal(0, GameControllerNew.levelIndex);
		Assert.Equal(0, CameraMovement.trackIndex);
		Assert.True(Play.Object("level1").activeSelf);
		Assert.False(Play.Object("level8").activeSelf);
	}

	[Fact]
	public void UnlockedLevelShowsPlayAndHidesItsLock()
	{
		using Play play = new Play(false, null, "int mission1status 1");
		play.Run("tap tapToPlayBtnClicked_menu", "tap nextBtnClicked_Level");
		Assert.True(Play.Object("playBtnClicked_level").activeSelf);
		Assert.False(Play.Object("level2").transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void FirstTapToPlayOfAStartShowsTheOnlyInterstitialAndRemovedAdsShowNone()
	{
		using (Play play = new Play()) {
			string printed = play.Run("tap tapToPlayBtnClicked_menu", "tap levelPanelHide", "tap tapToPlayBtnClicked_menu");
			// One "interstitial shown" splits the output into 2 pieces, so three taps in one start
			// showed exactly one interstitial.
			Assert.Equal(2, printed.Split("interstitial shown").Length);
		}
		using (Play play = new Play(false, null, "int RemoveAds 1")) {
			UnityEngine.Random.InitState(1);
			play.Run("tap tapToPlayBtnClicked_menu", "tap playBtnClicked_level", "key escape", "wait 0.1", "tap playBtnClicked_level", "tap missionInfoPanelhide");
			play.Run("wait 3.5", "tap pauseBtnClicked_gamePlay", "wait 0.5");
			Assert.Contains("panel pausePanel", play.Run("show"));
			// With RemoveAds 1, nothing starting with "ad:" is printed through the menu, level
			// select, a run and the pause panel.
			Assert.DoesNotContain("ad:", play.printed);
		}
	}

	[Fact]
	public void MissionInfoShowsTheGoalsAndStartsTheRunBehindTheIntro()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(3);
		string screen = play.Run("tap tapToPlayBtnClicked_menu", "tap playBtnClicked_level", "show");
		// The first level asks for distance and coins only, so the third goal is hidden.
		Assert.Contains("text goalText1: 500m Distance Cover", screen);
		Assert.Contains("text goalText2: 50 Coins Collects", screen);
		Assert.False(Play.Object("goal3").activeSelf);

		screen = play.Run("tap missionInfoPanelhide", "show");
		GameObject skater = GameObject.Find("FemaleSkaterWithBoardCustom");
		Assert.DoesNotContain("panel menuPanel", screen);
		Assert.NotNull(skater);
		// The skater starts just behind the origin, between z -10 and -9. The intro camera is the
		// main camera and touches are ignored.
		Assert.InRange(skater.transform.position.z, -10, -9);
		Assert.Equal("introCamera1(Clone)", Camera.main.name);
		Assert.False(Control.isTouchable);

		// After 3 s the game panel is up and touches work, but the intro camera is still running;
		// 5 s later the player camera has taken over.
		Assert.Contains("panel gamePlayPanel", play.Run("wait 3", "show"));
		Assert.True(Control.isTouchable);
		Assert.Equal("introCamera1(Clone)", Camera.main.name);
		play.Run("wait 5");
		Assert.Equal("playerCamera", Camera.main.name);
	}

	[Fact]
	public void SkipAnimPlaysTheIntroAtDoubleSpeed()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(3);
		play.StartRun();
		// With skip, 4 s is enough to reach the player camera, where the previous test still had
		// the intro at 3 s. timeScale back at 1 shows that the faster playback has ended.
		play.Run("tap skipAnim", "wait 4");
		Assert.Equal("playerCamera", Camera.main.name);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TutorialHintsFollowTheSwipesOnLevelZero()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(3);
		play.StartRun();
		// At 4.2 s the right-move hint is up; swiping right moves it on to the left-move hint.
		Assert.Contains("text demoText: SWIPE FOR RIGHT MOVE", play.Run("wait 4.2", "show"));
		Assert.Contains("text demoText: SWIPE FOR LEFT MOVE", play.Run("swipe right", "show"));
		// After a swipe left the hint is gone, and demostartupleftrightmovement is stored as 1 so
		// it is not shown again.
		Assert.DoesNotContain("demoText", play.Run("wait 0.5", "swipe left", "show"));
		Assert.Equal(1, PlayerPrefs.GetInt("demostartupleftrightmovement"));
	}
}
