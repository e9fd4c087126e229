using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the run tests share: a mode played as the player does (a locked one bought first with money from the
/// test button, so in DEVELOPMENT), the screen as read, and a crashable from the game's own pools stood in the car's path.</summary>
public abstract class RunTest : GameTest {

	protected RunTest() : base(true) { }

	protected static Management M { get { return Management.Instance; } }
	protected static GameDataObject Data { get { return DataCenter.Instance.gameData; } }
	protected static VehicleAttachment Car { get { return M.vehicleManager.playerVehicle; } }
	protected static UI_Menus.Menu Menu { get { return UI_MainManager.Instance.uiMenuManager.currentMenu; } }
	protected static GameStates.State State { get { return M.gameStartManager.gameStateManager.currentState; } }

	/// <summary>Clicks the mode's play button; when it opens the store, earns money, buys the mode and plays.</summary>
	protected void Play(GamePlayModes.Mode mode) {
		Click("BtnPlay_" + mode);
		if (Menu != UI_Menus.Menu.STORE) return;
		Click("BtnActionGame_MENU_BACK");
		Click("BtnMenu_TEST");
		Click("BtnTest_GIVE_MONEY");
		Click("BtnActionGame_MENU_BACK");
		Click("BtnPlay_" + mode);
		Click("BtnStore_OPEN_" + mode + "_MODE");
		Click("BtnActionGame_MENU_BACK");
		Click("BtnPlay_" + mode);
	}

	/// <summary>The value `show` prints for an object, null when it is not on screen.</summary>
	protected string Line(string name) {
		string line = Show().Split('\n').FirstOrDefault(l => l.StartsWith(name + ": "));
		return line == null ? null : line.Substring(name.Length + 2);
	}

	/// <summary>A copy from a pool of the game standing still at (ahead, dz) from the car.</summary>
	protected static GameObject Place(string pool, GameObject prefab, float ahead, float dz) {
		GameObject go = PM.spawn(pool, prefab);
		TrafficVehicle tv = go.GetComponent<TrafficVehicle>();
		if (tv != null) tv.reset();
		Vector3 p = Car.transform.position;
		go.transform.position = new Vector3(p.x + ahead, 0, p.z + dz);
		return go;
	}

	/// <summary>A traffic car (4.5 long): 4 ahead it touches the car's front (2.25) but not the near-miss zone (1.5).</summary>
	protected static GameObject PlaceTraffic(float ahead, float dz) {
		return Place("TrafficVechiclePool", M.trafficManager.trafficVehicles[0].gameObject, ahead, dz);
	}

	protected bool WaitFor(Func<bool> done, float seconds) {
		for (float t = 0; t < seconds && !done(); t += 0.1f) Wait(0.1f);
		return done();
	}

	/// <summary>Held, the challenge car stands still: nothing is thrown at it or laid out to collect.</summary>
	protected void Brake(bool hold) {
		if (hold) Press("BtnVehicle_btnBreakRightNoneStop"); else Release("BtnVehicle_btnBreakRightNoneStop");
	}

	/// <summary>Full lock left on the wheel: the car turns back on itself (a hard crash in a challenge).</summary>
	protected void Spin() {
		Press("SteerWheel");
		Assert.StartsWith("dragged", Do("drag SteerWheel -500"));
	}

	/// <summary>Pause, then the pause menu's home, which ends the run.</summary>
	protected void GoHome() {
		Click("BtnMenu_PAUSE");
		Click("BtnEndGame_PAUSE");
	}
}

public class RunFlowTests : RunTest {

	[Fact]
	public void PauseStopsTimeResumeGoesOnRestartStartsAfreshAndHomeEndsWithoutGameOver() {
		Play(GamePlayModes.Mode.TRAFFIC);
		Wait(3);
		Click("BtnMenu_PAUSE");
		float x = Car.transform.position.x, time = M.timeManager.gameTime;
		Wait(1);
		Assert.StartsWith("screen MENU, menu PAUSE", Show());
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(x, Car.transform.position.x);
		Assert.Equal(time, M.timeManager.gameTime);

		Click("BtnMenu_SETTINGS");
		Click("BtnActionGame_MENU_BACK");
		Assert.Equal(UI_Menus.Menu.PAUSE, Menu);

		Click("BtnActionGame_RESUME");
		Wait(2);
		Assert.StartsWith("screen GAME_PLAY", Show());
		Assert.Equal(1, Time.timeScale);
		Assert.True(Car.transform.position.x > x + 5);

		Click("BtnMenu_PAUSE");
		Click("BtnActionGame_RESTART");
		Assert.StartsWith("screen GAME_PLAY", Show());
		Assert.Equal(GamePlayModes.Mode.TRAFFIC, M.gamePlayModeManager.currentMode);
		Assert.True(Car.transform.position.x < 1 && Car.distance == 0 && M.timeManager.gameTime < 0.1f);

		Wait(7);
		int totalScore = Data.totalScore;
		Click("BtnMenu_PAUSE");
		Click("BtnMenu_HOME");
		Assert.StartsWith("screen MENU, menu HOME", Show());
		Assert.Equal(GameStates.State.STOP, State);
		Assert.Equal(GamePlayModes.Mode.NONE, M.gamePlayModeManager.currentMode);
		Assert.True(Data.currentScore > 0);
		Assert.Equal(totalScore + Data.currentScore, Data.totalScore);
	}

	[Fact]
	public void GameOverShowsTheRunBestsAndTotalsThatGrowAndAreKept() {
		// A run left from the pause menu marks its mode's part too: the game over shows only the last mode's.
		Play(GamePlayModes.Mode.OBSTACLE);
		GoHome();
		int before = Data.totalMoney, scoreBefore = Data.totalScore;
		Play(GamePlayModes.Mode.TRAFFIC);
		Wait(10);
		Spin();
		Assert.True(WaitFor(() => Menu == UI_Menus.Menu.GAME_OVER, 5));
		Wait(1);
		int speed = Data.currentBestSpeed, score = Data.currentScore, money = Data.currentMoney;
		float distance = Data.currentDistance;
		Assert.True(speed > 150 && distance > 0.2f && score == (int)(distance * 100));
		Assert.Equal(speed + " KPH", Line("LabelCurrentSpeed"));
		Assert.Equal(StringFormatter.getScore(score), Line("LabelCurrentScore"));
		Assert.Equal(distance.ToString("0.0") + " KM", Line("LabelCurrentDistance"));
		Assert.Equal(StringFormatter.getMoneyAsDollars(money), Line("LabelCurrentMoney"));
		Assert.Equal(speed + " KPH", Line("LabelBestSpeed"));
		Assert.Equal(distance.ToString("0.0") + " KM", Line("LabelBestDistance"));
		Assert.Equal(StringFormatter.getScore(scoreBefore + score), Line("LabelTotalScore"));
		Assert.Equal(StringFormatter.getMoneyAsDollars(before + money), Line("LabelTotalMoney"));
		Assert.Equal("2", Line("LabelCrashAllowance"));
		Assert.NotNull(Line("LabelGameOver_TRAFFIC"));
		Assert.Null(Line("LabelGameOver_OBSTACLE"));

		// A shorter, slower run from the restart button: the totals grow, the bests stay.
		Click("BtnActionGame_RESTART");
		Wait(3);
		Spin();
		Assert.True(WaitFor(() => Menu == UI_Menus.Menu.GAME_OVER, 5));
		int score2 = Data.currentScore, money2 = Data.currentMoney;
		Restart();
		Assert.Equal(scoreBefore + score + score2, Data.totalScore);
		Assert.Equal(before + money + money2, Data.totalMoney);
		Assert.Equal(speed, Data.bestSpeed);
		Assert.Equal(distance, Data.bestDistance);
		Assert.Equal(score, Data.bestScore);
	}

	[Fact]
	public void EachModeColoursTheHudAndMenuMusicGivesWayToTheEngine() {
		GameObject music = UnityEngine.Object.FindObjectOfType<SoundManager>().menuAudio;
		Func<bool> engine = () => Car.audioParentObject.activeSelf && Car.carSound.enabled;
		Assert.True(music.activeSelf && !engine());

		string[] colours = { "#656565", "#353535", "#FEC300", "#FD7900" }, wheel = { "#C8C8C8", "#353535", "#FEC300", "#FD7900" };
		for (int i = 0; i < 4; i++) {
			Play((GamePlayModes.Mode)(i + 1));
			Assert.Equal("sprite " + colours[i], Line("SpriteTelemetryInner"));
			Assert.Equal("sprite " + wheel[i], Line("SpriteWheelInner"));
			Assert.Equal("sprite " + wheel[i], Line(i == 0 ? "BtnVehicle_btnGas" : "BtnVehicle_btnBreakRightNoneStop"));
			Assert.True(!music.activeSelf && engine());
			Click("BtnMenu_PAUSE");
			Assert.True(music.activeSelf && !engine());
			Click("BtnActionGame_RESUME");
			Assert.True(!music.activeSelf && engine());
			GoHome();
			Assert.True(music.activeSelf && !engine());
		}
	}

	[Fact]
	public void TimeRunsOnlyInTheRunState() {
		Assert.Equal(0, Time.timeScale);   // menus from the start
		GameStateManager states = M.gameStartManager.gameStateManager;
		float[] scales = { 0, 1, 0, 0 };
		GameStates.State[] order = { GameStates.State.NONE, GameStates.State.RUN, GameStates.State.PAUSE, GameStates.State.STOP };
		for (int i = 0; i < order.Length; i++) {
			GameStates.State before = states.currentState;
			states.setGameState(order[i]);
			Assert.Equal(scales[i], Time.timeScale);
			Assert.Equal(order[i], states.currentState);
			Assert.Equal(before, states.previousState);
		}
		states.setGameState(GameStates.State.RUN);
		states.setGameState(GameStates.State.WAIT_STOP);   // changes nothing
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GameStates.State.RUN, states.currentState);
	}
}
