/*
 * Runs seeded rides into a car or a hurdle and checks what follows the crash: a ragdoll and the
 * death camera take the skater's place, the skateboard panel opens about 1.5 seconds later, and
 * the fail panel follows when no board is left. Each test builds a Play, seeds UnityEngine.Random
 * so the same obstacles spawn, starts a run and rides until the crash. It then moves time on with
 * "wait" commands and reads the screen listing that "show" prints. The asserts fence each panel
 * between two waits, so changing a delay in the game moves these bounds.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Crashes, the skateboard continue and the fail panel it leads to.
/// </summary>
public class CrashTests {

	[Fact]
	public void RidingIntoACarHidesTheSkaterBehindTheRagdollAndTheDeathCamera()
	{
		using Play play = new Play();
		// The track layout follows this seed; RideUntilGone depends on seed 1 putting a "trafic"
		// crash inside its limit of 30.
		UnityEngine.Random.InitState(1);
		play.StartRun();
		play.RideUntilGone(30, "trafic");
		GameObject skater = Play.Object("FemaleSkaterWithBoardCustom");
		Assert.False(skater.activeSelf);
		GameObject ragdoll = GameObject.Find("FemaleSkater01C(Clone)");
		Assert.NotNull(ragdoll);
		// The ragdoll appears where the skater stopped, within half a unit along the road.
		Assert.Equal(skater.transform.position.z, ragdoll.transform.position.z, 0.5f);
		Assert.True(Play.Object("deathCamera").activeSelf);
		Assert.False(Play.Object("gamePlayPanel").activeSelf);
		Assert.True(skater.GetComponent<destroyCollision>().isDead);
	}

	[Fact]
	public void RidingIntoAHurdleCrashesAndTheSkateboardPanelPutsTheHurdleAway()
	{
		using Play play = new Play(false, null, "int mission4status 1");
		UnityEngine.Random.InitState(1);
		play.StartRun(4);
		play.RideUntilGone(30, "Cube");
		// The hurdle that was hit is taken to be the active one within 2 units of the skater along
		// z, looked for in the jump set first and then in the slide set.
		GameObject hurdle = Array.Find(CameraMovement.instance.hurdle_Jump, h => h.activeSelf && Math.Abs(h.transform.position.z - Play.Object("FemaleSkaterWithBoardCustom").transform.position.z) < 2)
			?? Array.Find(CameraMovement.instance.hurdle_Slide, h => h.activeSelf && Math.Abs(h.transform.position.z - Play.Object("FemaleSkaterWithBoardCustom").transform.position.z) < 2);
		Assert.NotNull(hurdle);
		Assert.True(Play.Object("deathCamera").activeSelf);
		// By 1.6 s the skateboard panel has opened (the next test places it between 1.4 and 1.6
		// s), and by then the hurdle has been switched off.
		play.Run("wait 1.6");
		Assert.False(hurdle.activeSelf);
	}

	[Fact]
	public void AfterACrashTheSkateboardPanelOffersABoardThatResumesTheRun()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(1);
		play.StartRun();
		play.RideUntilGone(30, "trafic");
		// The panel is not there at 1.4 s but is there 0.2 s later, which pins its opening between
		// the two.
		Assert.DoesNotContain("skateBoardPanel", play.Run("wait 1.4", "show"));
		string screen = play.Run("wait 0.2", "show");
		Assert.Contains("panel skateBoardPanel", screen);
		// Both texts read 2, the same count the menu shows in lifeText at a plain start.
		Assert.Contains("text skateUseTxt: 2", screen);
		Assert.Contains("text noOfSkate: SkateBoard\\n2", screen);

		// Using a board takes the count from 2 to 1, both in lifeText and in PlayerPrefs
		// lifeskater, and removes the ragdoll and the death camera.
		screen = play.Run("tap SkateBoardUseBtnClicked", "show");
		Assert.NotNull(Play.Skater());
		Assert.Contains("panel gamePlayPanel", screen);
		Assert.DoesNotContain("skateBoardPanel", screen);
		Assert.Equal("1", Play.Text("lifeText"));
		Assert.Equal(1, PlayerPrefs.GetInt("lifeskater"));
		Assert.False(Play.Object("deathCamera").activeSelf);
		Assert.Null(GameObject.Find("FemaleSkater01C(Clone)"));
		float z = Play.Skater().transform.position.z;
		play.Run("wait 1");
		// Going more than 15 units in 1 second shows that the restored skater is riding again and
		// not standing still.
		Assert.True(Play.Skater().transform.position.z > z + 15);
	}

	[Fact]
	public void WithNoBoardLeftTheCountdownEndsInTheFailPanel()
	{
		using Play play = new Play(false, null, "int frsttimegame 1", "int lifeskater 0");
		UnityEngine.Random.InitState(1);
		play.StartRun();
		play.RideUntilGone(30, "trafic");
		// With 0 boards the board button has no effect: the count stays 0 and no skater comes
		// back.
		string screen = play.Run("wait 1.6", "tap SkateBoardUseBtnClicked", "show");
		Assert.Contains("text skateUseTxt: 0", screen);
		Assert.Null(Play.Skater());
		Assert.Equal(0, PlayerPrefs.GetInt("lifeskater"));

		// Counted from the crash, the fail panel is absent at 1.6 + 4.5 = 6.1 s and present at 6.7
		// s.
		Assert.DoesNotContain("failPanel", play.Run("wait 4.5", "show"));
		screen = play.Run("wait 0.6", "show");
		Assert.Contains("panel failPanel", screen);
		Assert.DoesNotContain("skateBoardPanel", screen);
		Assert.Contains("text failGoalText1: ", screen);
		play.Run("wait 4");
		// Four seconds after the fail panel opens, the game is stopped at timeScale 0.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ABoughtLifeContinuesWithoutUsingABoard()
	{
		using Play play = new Play(false, null, "int frsttimegame 1", "int lifeskater 0");
		UnityEngine.Random.InitState(1);
		play.StartRun();
		play.RideUntilGone(30, "trafic");
		play.Run("wait 1.6");
		// purchaselife is called directly, as a bought life would call it. The skater is back
		// within 0.1 s and lifeskater stays 0, so no board was spent.
		GameControllerNew.instance.purchaselife();
		play.Run("wait 0.1");
		Assert.NotNull(Play.Skater());
		Assert.False(Play.Object("skateBoardPanel").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("lifeskater"));
	}
}
