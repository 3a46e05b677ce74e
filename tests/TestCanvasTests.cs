/*
 * Drives the test canvas, loaded by passing true to Play. Its old menu, settings, quit, level,
 * pause, fail and complete panels and its power-up toggles are checked through tap commands, the
 * printed "show" output and the texts, sprites and colours of named objects. The old level panel
 * sets CameraMovement.trackIndex as it steps through the levels. MenuController's cross-fading
 * pictures are checked across a Reload, which rebuilds the scene while keeping the game's static
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The test canvas: the older controller GameController and the level picker MenuController.
/// </summary>
public class TestCanvasTests {

	[Fact]
	public void OldMenuOpensSettingsQuitAndLevelSelectWithPictureAndName()
	{
		using Play play = new Play(true);
		Assert.Contains("panel oldMenuPanel", play.Run("show"));
		Assert.Contains("panel oldSettingPanel", play.Run("tap settingBtnClicked", "show"));
		Image sound = Play.Object("switchSoundBtn").GetComponent<Image>();
		// The sound switch swaps its sprite between "off" and "on". After it, back, the quit
		// dialog and no each open or close their panel.
		play.Run("tap switchSoundBtn");
		Assert.Equal("off", sound.sprite.name);
		play.Run("tap switchSoundBtn");
		Assert.Equal("on", sound.sprite.name);
		Assert.DoesNotContain("oldSettingPanel", play.Run("tap backBtnClickedSetting", "show"));
		Assert.Contains("panel oldQuitPanel", play.Run("tap quitDialogShow", "show"));
		Assert.DoesNotContain("oldQuitPanel", play.Run("tap noBtnClickedQuit", "show"));

		string screen = play.Run("tap playBtnClicked", "show");
		Assert.Contains("panel oldLevelPanel", screen);
		// Level 1 maps to trackIndex 0, and each next adds 2: Level 3 gives 4, and previous
		// returns to 2.
		Assert.Contains("text levelName: Level 1", screen);
		Assert.Equal("level1", Play.Object("levelPicture").GetComponent<Image>().sprite.name);
		play.Run("tap nextBtnClickedLevel", "tap nextBtnClickedLevel");
		Assert.Equal("Level 3", Play.Text("levelName"));
		Assert.Equal(4, CameraMovement.trackIndex);
		play.Run("tap previousBtnClickedLevel");
		Assert.Equal(2, CameraMovement.trackIndex);
		// From Level 2, seven nexts pass Level 8 and wrap to Level 1 at 0. Previous then wraps to
		// level8 at 14, so the eight levels span trackIndex 0 to 14 in steps of 2.
		for (int i = 0; i < 7; i++)
			play.Run("tap nextBtnClickedLevel");
		Assert.Equal("Level 1", Play.Text("levelName"));
		Assert.Equal(0, CameraMovement.trackIndex);
		play.Run("tap previousBtnClickedLevel");
		Assert.Equal("level8", Play.Object("levelPicture").GetComponent<Image>().sprite.name);
		Assert.Equal(14, CameraMovement.trackIndex);
		// Leaving and reopening the level panel keeps Level 8 and trackIndex 14.
		play.Run("tap backBtnClickedLevel", "tap playBtnClicked");
		Assert.Equal("Level 8", Play.Text("levelName"));
		Assert.Equal(14, CameraMovement.trackIndex);
		Assert.DoesNotContain("oldLevelPanel", play.Run("tap backBtnClickedLevel", "show"));
		play.Run("tap quitDialogShow");
		// Confirming quit makes Execute return false.
		Assert.False(play.host.Execute("tap yesBtnClickedQuit"));
	}

	[Fact]
	public void LetsPlayCountsTheScoreIntoTheFailAndCompletePanels()
	{
		using Play play = new Play(true);
		UnityEngine.Random.InitState(3);
		play.Run("tap playBtnClicked", "tap letsPlayBtnClicked", "wait 1");
		Assert.NotNull(Play.Skater());
		// One second after lets-play, the score reads 60 to 62.
		Assert.InRange(int.Parse(Play.Text("scoreText")), 60, 62);
		play.Run("wait 1");
		string score = Play.Text("scoreText");
		// failPanelShow freezes time and copies the current score, and the distance from
		// Control.getDistance, into the fail texts.
		play.Run("tap failPanelShow");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(score, Play.Text("scoreFail"));
		Assert.Equal(Control.instance.getDistance().ToString(), Play.Text("distanceFail"));
		Assert.Contains("panel oldFailPanel", play.Run("show"));

		// Restart unfreezes time and sets the score to 1. completePanelShow then copies the score
		// to scoreComplete and sets scoreText to 0.
		play.Run("tap restartBtnClicked");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("1", Play.Text("scoreText"));
		play.Run("wait 1");
		score = Play.Text("scoreText");
		play.Run("tap completePanelShow");
		Assert.Equal(score, Play.Text("scoreComplete"));
		Assert.Equal("0", Play.Text("scoreText"));
		Assert.Contains("panel oldMenuPanel", play.Run("tap menuBtnCliked", "show"));
		Assert.Null(Play.Skater());
	}

	[Fact]
	public void TogglesSwitchEachPowerUpOnGreenAndOffRed()
	{
		using Play play = new Play(true);
		UnityEngine.Random.InitState(3);
		play.Run("tap playBtnClicked", "tap letsPlayBtnClicked");
		PowerUps powerUps = PowerUps.instance;
		(string, System.Func<bool>)[] toggles = {
			("magnetBtnClicked", powerUps.getMagnetStatus), ("DoubleCoinBtnClicked", powerUps.getDoubleCoinStatus),
			("FastSecureBtnClicked", powerUps.getBoostStatus), ("JumpBtnClicked", powerUps.getJumpStatus),
			("SlowCarBtnClicked", powerUps.getSlowTraficStatus),
			("ShieldBtnClicked", powerUps.getShieldStatus) };
		// Each toggle turns its power-up on with a green label and off with a red one, checked
		// through the matching status getter. The method name plus "Label" names the label object.
		foreach ((string method, System.Func<bool> status) in toggles) {
			Text label = Play.Object(method + "Label").GetComponent<Text>();
			play.Run("tap " + method);
			Assert.Equal(Color.green, label.color);
			Assert.True(status(), method + " on");
			play.Run("tap " + method);
			Assert.Equal(Color.red, label.color);
			Assert.False(status(), method + " off");
		}
		// The camera angle stays changed only while another power-up is on.
		play.Run("tap magnetBtnClicked", "tap CameraBtnClicked");
		Assert.True(powerUps.getCameraChangeStatus());
		// With magnet still on, a second tap turns the camera change off and its label red.
		play.Run("tap CameraBtnClicked");
		Assert.Equal(Color.red, Play.Object("CameraBtnClickedLabel").GetComponent<Text>().color);
		Assert.False(powerUps.getCameraChangeStatus());

		// A magnet picked up again while on: the camera comes back once it runs out.
		powerUps.MagnetActivate();
		Assert.True(powerUps.getCameraChangeStatus());
		// The magnet lasts 10 seconds, so after 10.2 seconds both it and the camera change are
		// off.
		play.Run("wait 10.2");
		Assert.False(powerUps.getMagnetStatus());
		Assert.False(powerUps.getCameraChangeStatus());
	}

	[Fact]
	public void LifePauseAndTheOldSkateboardContinue()
	{
		using Play play = new Play(true);
		UnityEngine.Random.InitState(3);
		// LifeBtnClicked works before play and sets lives to 3 in both oldLifeTxt and SkateText.
		play.Run("tap LifeBtnClicked");
		Assert.Equal("Life:3", Play.Text("oldLifeTxt"));
		Assert.Equal("SkateBoard\n3", Play.Text("SkateText"));
		play.Run("tap playBtnClicked", "tap letsPlayBtnClicked", "tap pauseBtnClicked");
		Assert.Equal(0, Time.timeScale);
		string score = Play.Text("scoreText");
		Assert.Contains("panel oldPausePanel", play.Run("wait 1", "show"));
		// A one-second wait while paused leaves the score unchanged.
		Assert.Equal(score, Play.Text("scoreText"));
		play.Run("tap resumeBtnClicked");
		Assert.Equal(1, Time.timeScale);

		// Using a board on the fail panel resumes with timeScale 1, lowers both the shown lives
		// and the saved lifeskater from 3 to 2, and keeps the skater in the run.
		play.Run("tap failPanelShow", "tap GameController.SkateBoardUseBtnClicked");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Life:2", Play.Text("oldLifeTxt"));
		Assert.Equal(2, PlayerPrefs.GetInt("lifeskater"));
		Assert.NotNull(Play.Skater());
		Assert.DoesNotContain("oldFailPanel", play.Run("show"));
	}

	[Fact]
	public void LevelPicturesCrossFadeAndLockClicksUntilTheFadeEnds()
	{
		using Play play = new Play(true);
		GameObject first = Play.Object("levelPicture1");
		GameObject second = Play.Object("levelPicture2");
		// Next starts a cross-fade: at 0.2 seconds picture 1 is still on, with alpha below 1.
		play.Run("tap MenuController.nextBtnClicked_Level", "wait 0.2");
		Assert.True(first.activeSelf);
		Assert.True(first.GetComponent<Image>().color.a < 1);
		// A second next during the fade does not advance. After 0.5 seconds more, only picture 2
		// is on, not 3, with alpha above 1 and its child's alpha matching.
		play.Run("tap MenuController.nextBtnClicked_Level", "wait 0.5");
		Assert.False(first.activeSelf);
		Assert.True(second.activeSelf);
		Assert.True(second.GetComponent<Image>().color.a > 1);
		Assert.Equal(second.GetComponent<Image>().color.a, second.transform.GetChild(0).GetComponent<Image>().color.a);
		Assert.False(Play.Object("levelPicture3").activeSelf);

		// Two previous taps, each given time to finish its fade, go from picture 2 back past 1 to
		// 8.
		play.Run("tap MenuController.previousBtnClicked_Level", "wait 1", "tap MenuController.previousBtnClicked_Level", "wait 1");
		Assert.True(Play.Object("levelPicture8").activeSelf);
		Assert.False(first.activeSelf);

		// A new menu shows the level chosen in the last one.
		play.Reload(true);
		// After Reload, picture 8 is still the one shown, and next wraps from it to picture 1.
		Assert.True(Play.Object("levelPicture8").activeSelf);
		Assert.False(Play.Object("levelPicture1").activeSelf);
		play.Run("tap MenuController.nextBtnClicked_Level", "wait 1");
		Assert.True(Play.Object("levelPicture1").activeSelf);
		Assert.False(Play.Object("levelPicture8").activeSelf);
	}
}
