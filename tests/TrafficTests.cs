/*
 * Plays the traffic mode, placing cars from the traffic pool at set offsets from the player's car.
 * It checks crashes and the crash allowance, and near misses with their slow motion. It also
 * checks that road, traffic and money are laid ahead and returned behind, and how the difficulty
 * level rises. Active counts a pool's direct children that are themselves active, finding the pool
 * by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests : RunTest {

	static int Active(string pool) {
		return GameObject.Find(pool).transform.Cast<Transform>().Count(t => t.gameObject.activeSelf);
	}

	[Fact]
	public void TrafficRunEndsInGameOverAtTheThirdCrashScoringDistanceTimesHundred() {
		Play(GamePlayModes.Mode.TRAFFIC);
		Wait(8);
		Assert.StartsWith("screen GAME_PLAY", Show());
		Assert.True(M.trafficManager.trafficLanes.Sum(l => l.vehicleCount) > 0);
		// At most six placements, each waiting up to 3 seconds for the crash count to rise; the
		// loop stops once game over shows, which should be at the third crash.
		for (int i = 0; i < 6 && Menu != UI_Menus.Menu.GAME_OVER; i++) {
			int crashes = Data.currentCrash;
			PlaceTraffic(20, 0);
			WaitFor(() => Data.currentCrash > crashes, 3);
		}
		Assert.Equal(UI_Menus.Menu.GAME_OVER, Menu);
		Assert.Equal(3, Data.currentCrash);
		Assert.True(Data.currentDistance > 0.2f);
		// The score is the distance in km times 100, truncated, e.g. 0.57 km gives 57.
		Assert.Equal((int)(Data.currentDistance * 100), Data.currentScore);
		Wait(1);
		Assert.Equal(StringFormatter.getScore(Data.currentScore), Line("LabelCurrentScore"));
		Assert.NotNull(Line("LabelGameOver_TRAFFIC"));
	}

	[Fact]
	public void CarsSentIntoALaneSometimesSpeedItUp() {
		Play(GamePlayModes.Mode.TRAFFIC);
		Brake(true);
		// Difficulty only slows lanes: a lane above its first speed was sped up by a car sent into it.
		Assert.True(WaitFor(() => M.trafficManager.trafficLanes.Any(l => l.laneSpeed > l.laneSpeedOriginal), 40));
	}

	[Fact]
	public void EachCarCrashesOnceTheRunLastsTheAllowanceAndAHardCrashEndsItAtOnce() {
		Play(GamePlayModes.Mode.TRAFFIC);
		Brake(true);
		Wait(1);
		// Placed 4 ahead of the braked car, it crashes within two frames.
		GameObject a = PlaceTraffic(4, 0);
		Frames(2);
		Assert.Equal(1, Data.currentCrash);
		a.transform.position += Vector3.right * 20;
		Frames(2);
		// Moved away and back, the same car must not count a second crash.
		a.transform.position -= Vector3.right * 20;   // the same car again
		Frames(2);
		Assert.Equal(1, Data.currentCrash);
		PlaceTraffic(4, 0);
		Frames(2);
		Assert.Equal(2, Data.currentCrash);
		// The brake is released and the run still goes on after two crashes.
		Brake(false);
		Wait(1);
		Assert.Equal(GameStates.State.RUN, State);
		PlaceTraffic(4, 0);
		Frames(2);
		// The third crash ends the run: GAME_OVER and the STOP state.
		Assert.Equal(3, Data.currentCrash);
		Assert.Equal(UI_Menus.Menu.GAME_OVER, Menu);
		Assert.Equal(GameStates.State.STOP, State);

		Click("BtnActionGame_RESTART");
		Assert.Equal(0, Data.currentCrash);
		Wait(3);
		// A spin is a hard crash and ends the new run before the allowance is used up.
		Spin();
		Assert.True(WaitFor(() => Menu == UI_Menus.Menu.GAME_OVER, 5));
		Assert.True(Data.currentCrash < 3);
	}

	[Fact]
	public void NearMissPaysAndSlowsTimeOnceInTenSecondsAndNotForACarAlreadyCounted() {
		Play(GamePlayModes.Mode.TRAFFIC);
		Brake(true);
		Wait(1);
		// Four to the side it reaches the near-miss zone but not the car: 10 to 49 is paid and
		// time slows below half.
		GameObject a = PlaceTraffic(0, 4);   // alongside, in the next lane
		Frames(2);
		int paid = Data.currentMoney;
		Assert.InRange(paid, 10, 49);
		Assert.Equal(0, Data.currentCrash);
		Assert.True(Time.timeScale < 0.5f);
		Wait(2);
		// Slow motion is over within 2 seconds.
		Assert.Equal(1, Time.timeScale);

		PlaceTraffic(0, -4);
		Frames(2);
		Assert.Equal(paid, Data.currentMoney);   // too soon

		// More than ten seconds later, near misses pay again.
		Wait(11);
		a.transform.position += Vector3.right * 30;
		Frames(2);
		a.transform.position -= Vector3.right * 30;
		Frames(2);
		Assert.Equal(paid, Data.currentMoney);   // already counted
		PlaceTraffic(0, -4);
		Frames(2);
		Assert.InRange(Data.currentMoney - paid, 10, 49);
	}

	[Fact]
	public void RoadTrafficAndMoneyAreLaidAheadAndReturnedBehind() {
		Play(GamePlayModes.Mode.TRAFFIC);
		Wait(1.5f);
		Car.transform.position += Vector3.forward * 7;   // the player keeps beside the outer lane, clear of the traffic
		Detector_Money money = (Detector_Money)M.detectorManager.vehicleDetectorAttachment.activeDetectorsList.First(d => d is Detector_Money);
		// Runs at least 14 seconds and at most 35, until a money item has been collected.
		for (int i = 0; i < 350 && (i < 140 || money.collisonCounter == 0); i++) {
			Wait(0.1f);
			// Money rows are laid on a random lane 200 ahead; each one is moved into the car's lane.
			foreach (Transform t in GameObject.Find("CollectableObjects").transform)
				if (t.gameObject.activeSelf && t.position.x > Car.transform.position.x + 50)
					t.position = new Vector3(t.position.x, t.position.y, Car.transform.position.z);
		}
		Assert.Equal(GameStates.State.RUN, State);
		float x = Car.transform.position.x;
		Assert.True(x > 350);

		RoadManager roads = M.roadManager;
		Assert.True(roads.activeRoads.Last().endPoint.position.x > x + 200);
		// The oldest active road ends less than the destroy distance plus 30 behind the car, so
		// older roads were returned.
		Assert.True(x - roads.activeRoads[0].endPoint.position.x < roads.distanceDestroy + 30);
		// More roads were made than are active, so some went back to the pool.
		Assert.True(roads.roadCounter > roads.activeRoads.Count + 1);
		Assert.Equal(roads.activeRoads.Count, Active("RoadPool"));

		TrafficLane[] lanes = M.trafficManager.trafficLanes;
		Assert.True(lanes.Sum(l => l.trafficVehicles.Count) > 0);
		// Every active car in the pool belongs to a lane.
		Assert.Equal(lanes.Sum(l => l.trafficVehicles.Count), Active("TrafficVechiclePool"));
		foreach (TrafficLane lane in lanes)
			foreach (TrafficVehicle v in lane.trafficVehicles) {
				Assert.Equal(lane.transform.position.z, v.transform.position.z);
				// Each car keeps its lane's z and stays in the window the assertion sets around
				// the car.
				Assert.InRange(v.transform.position.x - x, -18 - 30, 300);
			}

		Assert.True(money.collisonCounter > 0);
		// Each money item collected pays at least 10.
		Assert.True(Data.currentMoney >= 10 * money.collisonCounter);
		foreach (Transform t in GameObject.Find("CollectableObjects").transform)
			if (t.gameObject.activeSelf) {
				// Collectables left behind are returned within 130 of the car.
				Assert.True(t.position.x > x - 100 - 30);
				Assert.False(t.position.z == Car.transform.position.z && t.position.x < x - 5);   // passed in the lane: taken
			}
	}

	[Fact]
	public void TrafficGetsHarderEveryThreeSecondsUpToTenAndStartsOverNextRun() {
		Play(GamePlayModes.Mode.TRAFFIC);
		Brake(true);
		Wait(4);
		// Four seconds in, the level has risen once from 1.
		Assert.Equal(2, M.trafficManager.diffucultyLevel);
		Wait(30);
		// After 34 seconds the level is held at 10.
		Assert.Equal(10, M.trafficManager.diffucultyLevel);
		GoHome();
		Play(GamePlayModes.Mode.TRAFFIC);
		Wait(1);
		// The next run starts again at level 1.
		Assert.Equal(1, M.trafficManager.diffucultyLevel);
	}
}
