/*
 * Checks the ride itself on seeded runs. It covers the distance counter and lane swipes, the
 * collider and animations of jumps and slides, and idle tricks. It also covers how CameraMovement
 * moves track segments ahead and refills them with coins and cars, car lane changes through carAI
 * and carAI1, and coin pick-up. Most tests sample positions between short waits or Ride calls, so
 * their results depend on the seed set before StartRun and on the tolerances passed to
 * Assert.Equal and InRange.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The run: riding, the endless road, traffic and coins.
/// </summary>
public class RideTests {

	[Fact]
	public void DistanceCountsUpAndSwipesMoveBetweenTheThreeLanes()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(1);
		play.StartRun();
		play.Run("wait 3.1");
		int before = int.Parse(Play.Text("distanceText"));
		play.Run("wait 0.5");
		// After the 3-second start, half a second adds 9 to 12 to the distance, that is 18 to 24
		// per second.
		Assert.InRange(int.Parse(Play.Text("distanceText")), before + 9, before + 12);
		Assert.True(Control.force > 20);

		// The three lanes sit near x -3.45, -2.15 and -0.9, which Play.Lane splits at -2.8 and
		// -1.5. The first left ends at -3.45 and the second changes nothing. Then the rights step
		// to -2.15 and -0.9, and the last right stays put, so a swipe past an edge lane is
		// ignored.
		float[] expected = { -3.45f, -3.45f, -2.15f, -0.9f, -0.9f };
		string[] swipes = { "left", "left", "right", "right", "right" };
		for (int i = 0; i < swipes.Length; i++) {
			play.Run("swipe " + swipes[i], "wait 0.6");
			Assert.Equal(expected[i], Play.Skater().transform.position.x, 0.1f);
		}
	}

	[Fact]
	public void SwipeUpRaisesTheColliderAndSwipeDownLowersItUntilTheTrickEnds()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(1);
		play.StartRun();
		play.Run("wait 3.1", "swipe up");
		BoxCollider box = Play.Skater().GetComponent<BoxCollider>();
		// Swipe up sets the collider centre to 1.5 at once and starts the ollie and jump sound
		// while y still reads 2.287.
		Assert.Equal(1.5f, box.center.y);
		Assert.True(Play.Skater().GetComponent<Animation>().IsPlaying("ollie 1"));
		Assert.True(Control.instance.JumpSound.isPlaying);
		Assert.Equal(2.287f, Play.Skater().transform.position.y, 0.001f);
		play.Run("wait 1.1");
		// After 1.1 seconds the centre is back to 0.85. Swipe down lowers it to 0.2 until another
		// 1.1 seconds have passed.
		Assert.Equal(0.85f, box.center.y);
		play.Run("swipe down");
		Assert.Equal(0.2f, box.center.y);
		play.Run("wait 1.1");
		Assert.Equal(0.85f, box.center.y);
	}

	[Fact]
	public void IdleTricksPlayAfterFiveSecondsWithoutInput()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(1);
		play.StartRun();
		Animation animation = Play.Skater().GetComponent<Animation>();
		// With no input since StartRun, the 360kickflip has not started at 4.8 seconds, is playing
		// at 5.2 seconds and has given way to skate1 1.2 seconds later.
		play.Run("wait 4.8");
		Assert.False(animation.IsPlaying("360kickflip"));
		play.Run("wait 0.4");
		Assert.True(animation.IsPlaying("360kickflip"));
		play.Run("wait 1.2");
		Assert.True(animation.IsPlaying("skate1"));
	}

	[Fact]
	public void TrackEndsMoveTheirSegmentAheadAndFillItFromThePools()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(2);
		play.StartRun();
		CameraMovement road = CameraMovement.instance;
		Assert.Equal(0, road.track[0].transform.position.z);
		play.Ride(10, () => Play.Skater().transform.position.z > 116);
		// Once the skater passes z 116, track 0 has moved from 0 to 230, ahead of track 1 at
		// 115.24. Every coin group placed at 230 or beyond is more than 50 ahead, and a car waits
		// beyond z 258.
		Assert.Equal(230, road.track[0].transform.position.z, 0.01f);
		Assert.Equal(115.24f, road.track[1].transform.position.z, 0.01f);
		GameObject[] placed = Array.FindAll(road.coinStraight, group => group.activeSelf && group.transform.position.z >= 230);
		Assert.NotEmpty(placed);
		Assert.All(placed, group => Assert.True(group.transform.position.z > Play.Skater().transform.position.z + 50));
		Assert.Contains(road.Cars, car => car.activeSelf && car.transform.position.z > 230 + 28);

		play.Ride(10, () => Play.Skater().transform.position.z > 231);
		// Passing 231 moves track 1 on by 230 as well, from 115.24 to 345.24.
		Assert.Equal(345.24f, road.track[1].transform.position.z, 0.01f);
		Assert.True(Play.Skater() != null);
	}

	[Fact]
	public void EachRunLaysOutTheChosenLevelsSegmentsAndTraffic()
	{
		using Play play = new Play(false, null, "int mission1status 1");
		play.StartRun(1);
		CameraMovement road = CameraMovement.instance;
		// For level 1, segments 2 and 3 and trackPrevious 2 are active while 0 and 1 are off. The
		// previous piece sits at z -58.9 and track 3 at 325.84.
		Assert.True(road.track[2].activeSelf && road.track[3].activeSelf && road.trackPrevious[2].activeSelf);
		Assert.False(road.track[0].activeSelf || road.track[1].activeSelf || road.trackPrevious[0].activeSelf);
		Assert.Equal(-58.9f, road.trackPrevious[2].transform.position.z, 0.01f);
		Assert.Equal(325.84f, road.track[3].transform.position.z, 0.01f);
		GameObject[] cars = Array.FindAll(road.Cars, car => car.activeSelf);
		Assert.NotEmpty(cars);
		// All starting traffic is beyond z 40, and no power-up or jump hurdle is out at the start.
		Assert.All(cars, car => Assert.True(car.transform.position.z > 40));
		Assert.DoesNotContain(road.powerUps, p => p.activeSelf);
		Assert.DoesNotContain(road.hurdle_Jump, h => h.activeSelf);
	}

	[Fact]
	public void CarsDriveAtTenKeepTheirLaneOnLevelZeroAndGoTenBehindTheSkater()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(3);
		play.StartRun();
		Dictionary<GameObject, Vector3> last = new Dictionary<GameObject, Vector3>();
		bool passed = false;
		for (int i = 0; i < 40; i++) {
			float time = Time.time;
			play.Ride(0.5f);
			float skater = Play.Skater().transform.position.z;
			foreach (GameObject car in CameraMovement.instance.Cars) {
				if (car.activeSelf && last.TryGetValue(car, out Vector3 before) && car.GetComponent<carAI>() != null) {
					// A carAI car seen in two samples must gain 10 z per second of game time,
					// within 0.3, and keep exactly the same x.
					Assert.Equal(10 * (Time.time - time), car.transform.position.z - before.z, 0.3f);
					Assert.Equal(before.x, car.transform.position.x);
				}
				if (!car.activeSelf && last.ContainsKey(car))
					passed |= last[car].z < skater;
				// No active car is ever more than 10.5 units behind the skater.
				Assert.True(!car.activeSelf || car.transform.position.z > skater - 10.5f);
				// Removing and re-adding leaves last holding only the cars that were active in the
				// latest sample.
				last.Remove(car);
				if (car.activeSelf)
					last[car] = car.transform.position;
			}
		}
		Assert.True(passed);
	}

	[Fact]
	public void CarsLeaveTheLaneOfAHurdleAheadWithTheIndicatorOnThatSide()
	{
		using Play play = new Play(false, null, "int mission4status 1");
		UnityEngine.Random.InitState(1);
		play.StartRun(4);
		GameObject turning = null;
		// A car with either indicator child on is treated as turning. It must have a Hurdle-tagged
		// object in its lane, within 0.3 in x and up to 32 ahead.
		play.Ride(15, () => (turning = Array.Find(CameraMovement.instance.Cars, car => car.activeSelf && (car.transform.GetChild(0).gameObject.activeSelf || car.transform.GetChild(1).gameObject.activeSelf))) != null, "USD 1", true);
		Assert.NotNull(turning);
		Vector3 at = turning.transform.position;
		Assert.True(Array.Exists(GameObject.FindGameObjectsWithTag("Hurdle"), h => Math.Abs(h.transform.position.x - at.x) < 0.3f && h.transform.position.z > at.z && h.transform.position.z < at.z + 32));
		bool left = turning.transform.FindChild("leftIndicator").gameObject.activeSelf;
		play.Run("wait 0.5");
		// Half a second later its x has moved toward the lit side: the left indicator means a
		// smaller x.
		Assert.Equal(left, turning.transform.position.x < at.x);
		Assert.NotEqual(at.x, turning.transform.position.x);
	}

	[Fact]
	public void OnLevelOneAnyHitAheadTurnsACarAndCarAI1TurnsItsCarTheSameWay()
	{
		using Play play = new Play(false, null, "int mission1status 1");
		UnityEngine.Random.InitState(2);
		play.StartRun(1);
		GameObject big = CameraMovement.instance.Cars[3];
		// Cars[3] on this seed has carAI1. When its left indicator is on, a ray from it hits
		// something within 20 units ahead.
		play.Ride(15, () => big.activeSelf && big.transform.FindChild("leftIndicator").gameObject.activeSelf);
		Assert.NotNull(big.GetComponent<carAI1>());
		Vector3 at = big.transform.position;
		Assert.True(Physics.Raycast(at, Vector3.forward, 20));
		play.Run("wait 0.5");
		Assert.True(big.transform.position.x < at.x);
		// Half a second later it has moved to a smaller x while its z is unchanged.
		Assert.Equal(at.z, big.transform.position.z);
	}

	[Fact]
	public void CoinsAreCountedWithTheirEffectAndAGroupThirtyBehindIsPutAway()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(4);
		play.StartRun();
		// Seed 4 gives a first coin within 30 seconds. The text and the mission count read 1, and
		// a coinEffect clone appears that is gone within 0.5 seconds.
		play.Ride(30, () => Play.Text("coinText") != "");
		Assert.Equal("1", Play.Text("coinText"));
		Assert.Equal(1, MissionsManager.collectCoinForMission);
		GameObject effect = GameObject.Find("coinEffect(Clone)");
		Assert.NotNull(effect);
		GameObject group = Array.Find(CameraMovement.instance.coinStraight, g => g.activeSelf && Math.Abs(g.transform.position.z - Play.Skater().transform.position.z) < 10);
		play.Run("wait 0.5");
		Assert.True(effect == null);
		play.Ride(5, () => Play.Skater().transform.position.z > group.transform.position.z + 39);
		// The group within 10 of the skater at pick-up is inactive once the skater is 39 past it.
		// The text and the mission count still agree.
		Assert.False(group.activeSelf);
		Assert.Equal(int.Parse(Play.Text("coinText")), MissionsManager.collectCoinForMission);
	}
}
