/*
 * Drives the pause, fail and complete panels through the Play harness. Each test starts from the
 * menu and sends tap, key and wait commands through Play.Run, then checks the printed "show"
 * output, Time.timeScale, the static fields on the game's classes and the skater's position. The
 * assertions match the output as text, so they depend on its "panel name" and "text name: value"
 * lines. Each test builds its own Play, which resets the static fields it recorded and uses a
 * fresh working directory.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The pause, fail and complete panels and their buttons.
/// </summary>
public class PanelTests {

	[Fact]
	public void PauseFreezesTimeShowsTheGoalsAndAnAdThenResumes()
	{
		using Play play = new Play();
		// Seeding fixes the random road layout, so the waits and the position ranges below give
		// the same result on every run.
		UnityEngine.Random.InitState(1);
		play.StartRun();
		play.Run("wait 3.5");
		string screen = play.Run("tap pauseBtnClicked_gamePlay", "show");
		// A timeScale of 0 freezes the run. The goal text shows the target and what remains: here
		// 50 of 50, because no coin has been taken yet.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("panel pausePanel", screen);
		Assert.Contains("text pauseGoalText2: 50 Coins Collect, 50 left", screen);
		Assert.DoesNotContain("gamePlayPanel", screen);
		// The interstitial is not printed within the first 0.3 seconds after the pause, but it is
		// printed by 0.35 seconds.
		Assert.DoesNotContain("interstitial", play.Run("wait 0.3"));
		Assert.Contains("ad: Heyzap interstitial shown", play.Run("wait 0.05"));

		// Records z before resuming. More than 5 units of travel half a second later proves that
		// the ride really restarted.
		float z = Play.Skater().transform.position.z;
		screen = play.Run("tap resumeBtnClicked_pause", "show");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("panel gamePlayPanel", screen);
		Assert.Contains("ad: AdMob banner hidden", screen);
		play.Run("wait 0.5");
		Assert.True(Play.Skater().transform.position.z > z + 5);

		// Escape toggles the same state as the buttons: the first press pauses with timeScale 0
		// and the second resumes with timeScale 1.
		Assert.Contains("panel pausePanel", play.Run("key escape", "show"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("panel gamePlayPanel", play.Run("key escape", "show"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartFromPausePlaysTheLevelAgainFromTheStart()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(1);
		play.StartRun();
		play.Run("wait 4", "tap pauseBtnClicked_gamePlay", "tap restartBtnClicked_pasue");
		Assert.Equal(1, Time.timeScale);
		// Restarting puts the skater back at the start, with z between -10 and -9, with input
		// locked and the player camera off.
		Assert.InRange(Play.Skater().transform.position.z, -10, -9);
		Assert.False(Control.isTouchable);
		Assert.False(Play.Object("playerCamera").activeSelf);
		// Three seconds later input is on again. The distance, about 60, is counted from the new
		// start and not from where the paused run stopped.
		play.Run("wait 3");
		Assert.True(Control.isTouchable);
		Assert.InRange(Control.instance.getDistance(), 55, 65);
		// The intro that the restart cut short ends nothing of the new one.
		play.Ride(1.5f);
		Assert.Equal("introCamera1(Clone)", Camera.main.name);
		// After 1.5 seconds of riding the new intro camera is still the main camera. By 5.5
		// seconds it has handed over to playerCamera and its clone is gone.
		play.Ride(4);
		Assert.Equal("playerCamera", Camera.main.name);
		Assert.Null(Play.Object("introCamera1(Clone)"));
	}

	[Fact]
	public void MenuFromPauseGoesBackToLevelZeroWithTheBanner()
	{
		using Play play = new Play(false, null, "int mission1status 1");
		UnityEngine.Random.InitState(1);
		play.StartRun(1);
		string printed = play.Run("wait 4", "tap pauseBtnClicked_gamePlay", "tap menuBtnClicked_pause", "show");
		Assert.Contains("panel menuPanel", printed);
		Assert.Contains("ad: AdMob banner shown", printed);
		Assert.Null(Play.Skater());
		// The menu button resets levelIndex and trackIndex to 0, even though level 1 was being
		// played, and it unfreezes time.
		Assert.Equal(0, GameControllerNew.levelIndex);
		Assert.Equal(0, CameraMovement.trackIndex);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RetryAndMenuFromTheFailPanel()
	{
		using Play play = new Play(false, null, "int frsttimegame 1", "int lifeskater 0");
		UnityEngine.Random.InitState(1);
		play.StartRun();
		// Passing "trafic" as seek removes it from Ride's avoid list and steers the skater toward
		// cars, so the ride ends in a crash.
		play.RideUntilGone(30, "trafic");
		play.Run("wait 6.6");
		string screen = play.Run("tap retryBtnClicked_fail", "show");
		Assert.DoesNotContain("failPanel", screen);
		Assert.NotNull(Play.Skater());
		Assert.InRange(Play.Skater().transform.position.z, -10, -9);
		// Retry destroys the crashed skater's clone and switches deathCamera off before the new
		// run begins.
		Assert.Null(GameObject.Find("FemaleSkater01C(Clone)"));
		Assert.False(Play.Object("deathCamera").activeSelf);
		play.Run("wait 3");
		Assert.True(Control.isTouchable);

		play.RideUntilGone(30, "trafic");
		// A second crash, this time left through the fail panel's menu button: the skater is gone
		// and time runs again.
		screen = play.Run("wait 6.6", "tap menuBtnCliked_fail", "show");
		Assert.Contains("panel menuPanel", screen);
		Assert.Null(Play.Skater());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NextFromTheCompletePanelSelectsTheNextLevel()
	{
		using Play play = new Play();
		// CompleteLevelZero seeds Random with 3 and rides for up to 90 seconds until completePanel
		// is active.
		play.CompleteLevelZero();
		string screen = play.Run("tap nextBtnClicked_complete", "show");
		Assert.Contains("panel levelPanel", screen);
		// Next moves levelIndex from 0 to 1 and trackIndex from 0 to 2.
		Assert.Equal(1, GameControllerNew.levelIndex);
		Assert.Equal(2, CameraMovement.trackIndex);
		Assert.True(Play.Object("playBtnClicked_level").activeSelf);
		Assert.False(Play.Object("completeCamera").activeSelf);
	}

	[Fact]
	public void ReplayAndMenuFromTheCompletePanel()
	{
		using Play play = new Play();
		play.CompleteLevelZero();
		// Reseeds with 3, as CompleteLevelZero did, before the replay starts.
		UnityEngine.Random.InitState(3);
		play.Run("tap replayBtnclicked_complete");
		Assert.NotNull(Play.Skater());
		Assert.InRange(Play.Skater().transform.position.z, -10, -9);
		Assert.Equal(0, GameControllerNew.levelIndex);
		// Replay restarts the mission: isStartMission is set and the mission coin count is back to
		// 0.
		Assert.True(MissionsManager.isStartMission);
		Assert.Equal(0, MissionsManager.collectCoinForMission);

		play.Ride(90, () => Play.Object("completePanel").activeSelf);
		play.Run("tap menuBtnClicked_complete");
		Assert.Contains("panel menuPanel", play.Run("show"));
		Assert.Null(Play.Skater());
	}
}
