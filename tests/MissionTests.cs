/*
 * Rides seeded runs past jump hurdles, slide hurdles and roadblockers and checks the
 * MissionsManager counters. It also checks the destroy collider that puts away passed objects, the
 * goal texts, and the timed chain that completes level zero and unlocks the next level. Each test
 * first sets a mission status so the level it needs can be started, seeds UnityEngine.Random for a
 * fixed layout, and then rides with Play.Ride until a condition on skater or object positions
 * holds. The counters and texts are read between rides, so the order of the rides decides what
 * each assert sees.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Jumps and slides over hurdles, the goal texts, completing a level, and the panels' buttons.
/// </summary>
public class MissionTests {

	[Fact]
	public void JumpsOverAndSlidesUnderHurdlesCountOncePerObstacle()
	{
		using Play play = new Play(false, null, "int mission4status 1");
		UnityEngine.Random.InitState(2);
		play.StartRun(4);
		GameObject jump = CameraMovement.instance.hurdle_Jump[0];
		GameObject slide = CameraMovement.instance.hurdle_Slide[0];
		// Riding to 4 units past the first jump hurdle counts one jump and no slide.
		play.Ride(20, () => Play.Skater().transform.position.z > jump.transform.position.z + 4, "Cube", true);
		Assert.Equal(1, MissionsManager.noOfJumpsDone);
		Assert.Equal(0, MissionsManager.noOfSlideDone);
		// Past the slide hurdle the jump count is still 1, so each obstacle is counted once.
		play.Ride(20, () => Play.Skater().transform.position.z > slide.transform.position.z + 4, "Cube", true);
		Assert.Equal(1, MissionsManager.noOfJumpsDone);
		Assert.Equal(1, MissionsManager.noOfSlideDone);
		Assert.Contains("text distanceText", play.Run("show"));
	}

	[Fact]
	public void RoadBlockersCountASlideUnderOrAJumpOver()
	{
		using Play play = new Play(false, null, "int mission6status 1");
		UnityEngine.Random.InitState(1);
		play.StartRun(6);
		float first = CameraMovement.instance.hurdle_Jump_RoadBlocker[2].transform.position.z;
		float second = CameraMovement.instance.hurdle_Jump_RoadBlocker[0].transform.position.z;
		float slide = CameraMovement.instance.hurdle_Slide[0].transform.position.z;
		// Seed 1 orders them along the road: roadblocker [2], then the slide hurdle at least 10
		// units on, then roadblocker [0] at least 10 units further.
		Assert.InRange(slide, first + 10, second - 10);
		play.Ride(20, () => Play.Skater().transform.position.z > first + 4, "Cube", true);
		// Getting past the first roadblocker counts as a slide (0 jumps, 1 slide).
		Assert.Equal(0, MissionsManager.noOfJumpsDone);
		Assert.Equal(1, MissionsManager.noOfSlideDone);
		play.Ride(20, () => Play.Skater().transform.position.z > second + 4, "Cube", true);
		Assert.Equal(1, MissionsManager.noOfJumpsDone);
		// The second roadblocker adds a jump and the slide hurdle between them adds a slide,
		// giving 1 jump and 2 slides.
		Assert.Equal(2, MissionsManager.noOfSlideDone);
	}

	[Fact]
	public void TheDestroyColliderPutsAwayPassedPowerUpsAndTraffic()
	{
		using Play play = new Play(false, null, "int mission4status 1");
		UnityEngine.Random.InitState(2);
		play.StartRun(4);
		GameObject magnet = Play.Object("powerUp_Magnet");
		play.Ride(20, () => magnet.activeSelf, "none", true, "powerUps");
		float z = magnet.transform.position.z;
		bool overtaken = false;
		// Steps of 0.1, at most 100 of them, until the skater is 10 units past where the magnet
		// was.
		for (int i = 0; i < 100 && Play.Skater().transform.position.z < z + 10; i++) {
			GameObject[] ahead = Array.FindAll(CameraMovement.instance.Cars, car => car.activeSelf && car.transform.position.z > Play.Skater().transform.position.z - 5);
			play.Ride(0.1f, null, "none", true, "powerUps");
			// A car that was ahead before the step and is inactive afterwards, while less than 9.5
			// units behind the skater, counts as put away by the destroy collider.
			overtaken |= Array.Exists(ahead, car => !car.activeSelf && car.transform.position.z > Play.Skater().transform.position.z - 9.5f);
		}
		Assert.False(magnet.activeSelf);
		Assert.False(PowerUps.instance.getMagnetStatus());
		Assert.True(overtaken);
	}

	[Fact]
	public void GoalTextsFollowTheRunUntilLevelZeroIsCompleteAndLevelOneUnlocked()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(3);
		play.StartRun();
		play.Run("wait 3.5");
		// The pause text counts down from 500; at a distance of 12 it reads "488m Distance left".
		Assert.Equal(500 - Control.instance.getDistance() + "m Distance left", Play.Text("pauseGoalText1"));
		Assert.Equal("50 Coins Collect, 50 left", Play.Text("failGoalText2"));

		// Rides up to 60 until the congratulations text appears; by then both goals are met, but
		// mission1status is still 0.
		play.Ride(60, () => Play.Object("congratsText").activeSelf);
		Assert.True(Control.instance.getDistance() >= 500 && MissionsManager.collectCoinForMission >= 50);
		Assert.Equal("500m Distance Covered", Play.Text("completeGoalText1"));
		Assert.Equal("50 Coins Collected", Play.Text("completeGoalText2"));
		Assert.Equal(0, PlayerPrefs.GetInt("mission1status"));

		play.Run("wait 1.75");
		// At 1.75 s the congratulations text gives way to LEVEL UP, and 1 s later time runs at
		// 0.2.
		Assert.Contains("text levelUpText: LEVEL UP", play.Run("show"));
		Assert.False(Play.Object("congratsText").activeSelf);
		play.Run("wait 1");
		Assert.Equal(0.2f, Time.timeScale);
		play.Run("wait 1.6");
		// After 1.6 s more the fade starts, mission1status becomes 1, level2's lock is hidden and
		// the game panel closes.
		Assert.True(Play.Object("fadingObj").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("mission1status"));
		Assert.False(Play.Object("level2").transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Play.Object("gamePlayPanel").activeSelf);
		// The complete panel is up 3.5 s later.
		Assert.Contains("panel completePanel", play.Run("wait 3.5", "show"));

		// The skater is then removed, the complete camera replaces the player camera, the fade
		// turns to Fade_Out and time is back at 1.
		play.Ride(15, () => Play.Skater() == null);
		Assert.Null(Play.Skater());
		Assert.True(Play.Object("completeCamera").activeSelf);
		Assert.False(Play.Object("playerCamera").activeInHierarchy);
		Assert.True(Play.Object("fadingObj").GetComponent<Fade_Out>().enabled);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelTwoAddsTheJumpGoalAndTheJumpHintBeforeAHurdle()
	{
		using Play play = new Play(false, null, "int mission2status 1");
		UnityEngine.Random.InitState(2);
		// Two next taps reach levelIndex 2, unlocked by mission2status 1, which adds the jump goal
		// as the third goal.
		play.Run("tap tapToPlayBtnClicked_menu", "tap nextBtnClicked_Level", "tap nextBtnClicked_Level", "tap playBtnClicked_level");
		Assert.Equal("1 Jump over Hurdle", Play.Text("goalText3"));
		Assert.True(Play.Object("goal3").activeSelf);
		Assert.False(Play.Object("goal4").activeSelf);
		play.Run("tap missionInfoPanelhide");
		Assert.Equal("1 Jump over Hurdle, 1 left", Play.Text("pauseGoalText3"));
		// Rides up to 60 until the jump hint appears ahead of a hurdle; a swipe up clears it and
		// stores demoJump as 1.
		play.Ride(60, () => Play.Object("demoText").activeSelf, "Cube");
		Assert.Equal("SWIPE UP FOR JUMP", Play.Text("demoText"));
		Assert.DoesNotContain("demoText", play.Run("swipe up", "wait 0.5", "show"));
		Assert.Equal(1, PlayerPrefs.GetInt("demoJump"));
	}
}
