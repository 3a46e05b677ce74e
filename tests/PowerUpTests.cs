/*
 * Tests power-ups in two ways. Some are met on the road: Ride seeks the "powerUps" tag with leap
 * set, so it jumps or slides over hurdles instead of steering round them. Others are switched on
 * during a level-0 run that RunWithToggles starts on the test canvas, where toggle buttons control
 * each power-up. The assertions read PowerUps.instance's effects, sliders and status getters, the
 * static counters on MissionsManager, PowerUps and Control, and the positions of the skater, the
 * cars and the camera after timed waits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Power-ups met on the road, and those the test canvas switches on during a run.
/// </summary>
public class PowerUpTests {

	/// <summary>
	/// A run of level 0 with the test canvas's gameplay panel, whose toggles switch power-ups.
	/// </summary>
	static Play RunWithToggles()
	{
		// Passing true loads the test canvas. After StartRun, the canvas's play and lets-play
		// buttons and a 3-second wait bring the run to where the toggles take effect.
		Play play = new Play(true);
		UnityEngine.Random.InitState(1);
		play.StartRun();
		play.Run("tap playBtnClicked", "tap letsPlayBtnClicked", "wait 3");
		return play;
	}

	[Fact]
	public void MagnetMetOnTheRoadShowsItsMessageTurnsTheCameraAndPullsCoinsUntilItsTimerEnds()
	{
		using Play play = new Play(false, null, "int mission4status 1");
		// Seed 2 on level 4, with mission4status saved, puts a magnet within 30 seconds of riding.
		UnityEngine.Random.InitState(2);
		play.StartRun(4);
		GameObject message = Play.Object("effectsCollectionText");
		play.Ride(30, () => message.activeSelf, "powerUps", true);
		Assert.Equal("MAGNET COLLECTED", Play.Text("effectsCollectionText"));
		float collected = Time.time;
		// The pick-up is detected by the collection message turning on. At that point the road
		// object is hidden and the magnet effect, hand and timer slider are shown.
		Assert.False(Play.Object("powerUp_Magnet").activeSelf);
		Assert.True(PowerUps.instance.magnetEffect.activeSelf && PowerUps.instance.magnetHand.activeSelf);
		Slider timer = PowerUps.instance.slider_Magnet.GetComponent<Slider>();
		Assert.True(timer.gameObject.activeSelf);

		play.Run("wait 1");
		// One second in, the slider reads 9. Together with the 10.2-second magnet run in
		// TestCanvasTests, this shows a countdown from 10 in seconds.
		Assert.Equal(9, timer.value, 0.1f);
		Vector3 camera = PowerUps.instance.camera.transform.position;
		Assert.True(Vector3.Distance(camera, PowerUps.instance.cameraNormalPosition.position) > 1);
		// The camera has left its normal anchor by more than 1 unit and sits within 0.2 of one of
		// the cameraPositions anchors.
		Assert.Contains(PowerUps.instance.cameraPositions, anchor => Vector3.Distance(camera, anchor.position) < 0.2f);

		GameObject coin = null;
		// Finds a coin more than 1 unit off the skater's x and more than 3 units ahead. Riding
		// with seek "none" keeps the skater from steering onto it.
		play.Ride(3, () => (coin = Array.Find(Array.ConvertAll(CameraMovement.instance.coinStraight, g => g.transform.GetChild(0).gameObject), c => c.activeInHierarchy && Math.Abs(c.transform.position.x - Play.Skater().transform.position.x) > 1 && c.transform.position.z > Play.Skater().transform.position.z + 3)) != null, "none", true);
		// Each coin taken counts once, whether the skater's box or the magnet reaches it first.
		SpriteRenderer[] sprites = Engine.sceneObjects.Where(o => o.name == "USD 1").Select(o => o.GetComponent<SpriteRenderer>()).ToArray();
		HashSet<SpriteRenderer> shown = new HashSet<SpriteRenderer>(sprites.Where(s => s.enabled));
		int taken = 0, coins = MissionsManager.collectCoinForMission;
		// The shown set holds every sprite seen enabled. A sprite that later turns off is removed
		// and adds 1 to taken, so one that stays off adds nothing on later passes. For example:
		// enabled, then disabled, moves taken from 0 to 1.
		Action count = () => {
			foreach (SpriteRenderer sprite in sprites) {
				if (sprite.enabled)
					shown.Add(sprite);
				else if (shown.Remove(sprite))
					taken++;
			}
		};
		play.Ride(4, () => {
			count();
			return !coin.GetComponent<SpriteRenderer>().enabled;
		}, "none", true);
		// A short extra wait lets the last pick-ups register before the mission count must equal
		// the starting count plus taken.
		play.Run("wait 0.05");
		count();
		Assert.False(coin.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(coins + taken, MissionsManager.collectCoinForMission);

		play.Ride(3, () => !message.activeSelf, "none", true);
		// The collection message stays up for 5 seconds from the pick-up, within 0.1 seconds.
		Assert.Equal(5, Time.time - collected, 0.1f);
		play.Ride(6, () => !PowerUps.instance.getMagnetStatus(), "none", true);
		Assert.False(PowerUps.instance.getMagnetStatus());
		Assert.False(timer.gameObject.activeSelf || PowerUps.instance.magnetEffect.activeSelf);
		// When the magnet ends, its count is back to 0. One second later the camera is within 0.2
		// of its normal anchor.
		Assert.Equal(0, PowerUps.noOfPowerUpsGet);
		play.Run("wait 1");
		Assert.True(Vector3.Distance(PowerUps.instance.camera.transform.position, PowerUps.instance.cameraNormalPosition.position) < 0.2f);
	}

	[Fact]
	public void SkateLifeMetOnTheRoadAddsABoard()
	{
		using Play play = new Play(false, null, "int mission5status 1");
		// Seed 3 on level 5 puts the life power-up on the road. After it, both lifeText and the
		// saved lifeskater pref read 3.
		UnityEngine.Random.InitState(3);
		play.StartRun(5);
		play.Ride(30, () => Play.Object("effectsCollectionText").activeSelf, "powerUps", true);
		Assert.Equal("LIFE COLLECTED", Play.Text("effectsCollectionText"));
		Assert.Equal("3", Play.Text("lifeText"));
		Assert.Equal(3, PlayerPrefs.GetInt("lifeskater"));
		// The Canvas_Life clone appears on pick-up and is destroyed within 2.1 seconds.
		Assert.NotNull(GameObject.Find("Canvas_Life(Clone)"));
		play.Run("wait 2.1");
		Assert.Null(GameObject.Find("Canvas_Life(Clone)"));
	}

	[Fact]
	public void BoostSpeedsUpAndPassesThroughTraffic()
	{
		using Play play = RunWithToggles();
		play.Run("tap FastSecureBtnClicked");
		Assert.Equal(Color.green, Play.Object("FastSecureBtnClickedLabel").GetComponent<Text>().color);
		// Boost sets the static movingSpeed to 15 and turns its label green. After 2 seconds the
		// skater's BoosterForce is more than 5 above Control.force.
		Assert.Equal(15, Control.movingSpeed);
		play.Run("wait 2");
		Control control = Play.Skater().GetComponent<Control>();
		Assert.True(control.BoosterForce > Control.force + 5);

		GameObject hit = null;
		// Steers into traffic until a car is within 1.5 of the skater. Half a second later the
		// skater still exists and is past that car's z, so the contact did not end the run.
		play.Ride(6, () => (hit = Array.Find(CameraMovement.instance.Cars, car => car.activeSelf && Vector3.Distance(car.transform.position, Play.Skater().transform.position) < 1.5f)) != null, "trafic");
		Assert.NotNull(hit);
		play.Run("wait 0.5");
		Assert.NotNull(Play.Skater());
		Assert.True(Play.Skater().transform.position.z > hit.transform.position.z);
	}

	[Fact]
	public void ShieldTakesOneHitAndBlinksOff()
	{
		using Play play = RunWithToggles();
		play.Run("tap ShieldBtnClicked");
		Assert.True(PowerUps.instance.getShieldStatus());
		// The shield holds until its slider hides. Riding into traffic during that time leaves the
		// skater alive and the status still on. Two seconds later it is off and its effect is
		// hidden, and the next crash turns deathCamera on.
		play.Ride(10, () => !PowerUps.instance.slider_Shield.activeSelf, "trafic");
		Assert.NotNull(Play.Skater());
		Assert.True(PowerUps.instance.getShieldStatus());
		play.Run("wait 2");
		Assert.False(PowerUps.instance.getShieldStatus());
		Assert.False(PowerUps.instance.shieldEffect.activeSelf);
		play.RideUntilGone(20, "trafic");
		Assert.NotNull(Play.Object("deathCamera"));
		Assert.True(Play.Object("deathCamera").activeSelf);
	}

	[Fact]
	public void JumpPowerUpLiftsTheSkaterForItsJump()
	{
		using Play play = RunWithToggles();
		play.Run("tap JumpBtnClicked", "swipe up", "wait 0.5");
		// With the jump power-up, y passes 3.3 within 0.5 seconds. A second later y is back to
		// 2.287, the y RideTests reads right after a plain swipe up.
		Assert.True(Play.Skater().transform.position.y > 3.3f);
		play.Run("wait 1");
		Assert.Equal(2.287f, Play.Skater().transform.position.y, 0.05f);
	}

	[Fact]
	public void DoubleCoinCountsEachCoinTwice()
	{
		using Play play = RunWithToggles();
		play.Run("tap DoubleCoinBtnClicked");
		Assert.True(PowerUps.instance.doubleCoinEffect.activeSelf);
		// Rides until the coin text first becomes non-empty. That first coin already reads 2, and
		// the mission count is 2.
		play.Ride(30, () => Play.Text("coinText") != "");
		Assert.Equal("2", Play.Text("coinText"));
		Assert.Equal(2, MissionsManager.collectCoinForMission);
	}

	[Fact]
	public void SlowTrafficHalvesTheCarsSpeed()
	{
		using Play play = RunWithToggles();
		play.Run("tap SlowCarBtnClicked", "wait 0.1");
		// Picks an active car driven by carAI. In one second it moves 5 units in z, half of the 10
		// per second that RideTests checks on level 0.
		GameObject car = Array.Find(CameraMovement.instance.Cars, c => c.activeSelf && c.GetComponent<carAI>() != null);
		float z = car.transform.position.z;
		play.Run("wait 1");
		Assert.Equal(5, car.transform.position.z - z, 0.3f);
	}
}
