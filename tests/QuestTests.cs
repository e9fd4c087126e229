using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Helpers for a free run: the car, the quests and driving into things.</summary>
public abstract class FreeRunTest : GameTest {

	protected QuestManager QM { get { return Management.Instance.questManager; } }
	protected GameDataObject Data { get { return DataCenter.Instance.gameData; } }
	protected Transform Car { get { return Management.Instance.vehicleManager.playerVehicle.transform; } }
	protected Quest Q(QuestData.Quests type) { return QM.getQuest(type); }
	protected float Countdown { get { return Management.Instance.timeManager.countDownTimer; } }

	/// <summary>Starts a free run and waits out the car's one-second hold and the first box placing.</summary>
	protected void StartFree() { Click("BtnPlay_FREE"); Wait(1.5f); }

	protected int BoxesShown() {
		return QM.questsList.Sum(q => q.activeQuestBoxesList.Count(b => b.gameObject.activeSelf));
	}

	/// <summary>Points of boxes other than the one at p that stand within d of the spot.</summary>
	protected bool Crowded(Vector3 p, Vector3 spot, float d) {
		return QM.questsList.SelectMany(q => q.activeSpawnPointsList).Any(a => Vector3.Distance(a.position, p) > 1 && Vector3.Distance(a.position, spot) < d);
	}

	/// <summary>A shown box of the quest with no other next to it; if none is near, the car is first moved near
	/// one of its points (a long drive).</summary>
	protected QuestBox BoxOf(QuestData.Quests type) {
		Quest q = Q(type);
		System.Func<QuestBox, bool> ok = b => b.gameObject.activeSelf && !Crowded(b.transform.position, b.transform.position, 6);
		if (!q.activeQuestBoxesList.Any(ok)) {
			Car.position = Clear(q.activeSpawnPointsList.First(p => !q.activeSpawnPointsInUseList.Contains(p) && !Crowded(p.position, p.position, 6)).position);
			Until(() => q.activeQuestBoxesList.Any(ok));
		}
		return q.activeQuestBoxesList.First(ok);
	}

	/// <summary>Sets the car 8 short of the spot, facing it from a side with no other box on the way,
	/// drives in on the gas button and brakes.</summary>
	protected void DriveInto(Vector3 spot) {
		Quaternion turn = Quaternion.identity;
		for (int i = 1; i < 8 && (Crowded(spot, spot - turn * Vector3.forward * 4, 8) || Crowded(spot, spot - turn * Vector3.forward * 8, 8)); i++)
			turn = Quaternion.Euler(0, 45 * i, 0);
		Car.rotation = turn;
		Car.position = spot - turn * Vector3.forward * 8;
		Press("BtnVehicle_btnGas");
		for (int i = 0; i < 240 && Vector3.Distance(Car.position, spot) > 2.4f; i++) Frames(1);
		Release("BtnVehicle_btnGas");
		Press("BtnVehicle_btnBreak");
		Frames(15);
		Release("BtnVehicle_btnBreak");
	}

	protected void StartQuest(QuestData.Quests type) {
		DriveInto(BoxOf(type).transform.position);
		Assert.True(QM.isQuestActive && QM.currentQuest == Q(type), type + " did not start");
	}

	/// <summary>A spot 30 from p with no box point within 12, so the car is not set onto a box.</summary>
	protected Vector3 Clear(Vector3 p) {
		Vector3 clear = p + new Vector3(0, 0, 30);
		for (int i = 1; QM.questsList.Any(o => o.activeSpawnPointsList.Any(a => Vector3.Distance(a.position, clear) < 12)); i++)
			clear = p + Quaternion.Euler(0, 45 * i, 0) * new Vector3(0, 0, 30);
		return clear;
	}

	/// <summary>Moves off the spot (the boxes come back there) and waits for the five seconds to pass.</summary>
	protected void WindDown() {
		Car.position = Clear(Car.position);
		Until(() => !QM.isQuestActive);
	}

	/// <summary>Runs frames until the condition holds (at most two minutes).</summary>
	protected void Until(System.Func<bool> done) {
		for (int i = 0; i < 7200 && !done(); i++) Frames(1);
		Assert.True(done());
	}

	protected int Completed(QuestData.Quests type) { return DataCenter.Instance.questData.getCountQuestCompleted(type); }
}

public class QuestTests : FreeRunTest {

	bool Near(QuestData.Quests type) { return Q(type).activeQuestBoxesList.Any(b => b.gameObject.activeSelf); }

	[Fact]
	public void DrivingIntoBoxesStartsQuestsThatPayAndTheBoxesComeBack() {
		StartFree();
		// Those with a box near the start first, where other boxes stand too.
		QuestData.Quests[] kinds = new QuestData.Quests[] { QuestData.Quests.AMBULANCE, QuestData.Quests.DRIFT,
			QuestData.Quests.CHEST, QuestData.Quests.CAR_KEY, QuestData.Quests.FLAG }.OrderBy(k => Near(k) ? 0 : 1).ToArray();
		int returned = 0;
		for (int n = 0; n < kinds.Length; n++) {
			int money = Data.totalMoney, score = Data.totalScore;
			StartQuest(kinds[n]);
			Vector3 taken = Car.position;
			QuestBox[] hidden = QM.questsList.SelectMany(q => q.activeQuestBoxesList)
				.Where(b => Vector3.Distance(b.transform.position, taken) < 120).ToArray();
			Assert.Equal(0, BoxesShown());
			Assert.Contains("LabelQuestTitle_" + kinds[n], Show());
			switch (kinds[n]) {
			case QuestData.Quests.AMBULANCE:    // timed drive to the nearest hospital
				Assert.Contains("LabelAmbulanceCountDown: " + Countdown.ToString("0.0"), Show());
				QuestAmbulance amb = (QuestAmbulance)Q(QuestData.Quests.AMBULANCE);
				int hundreds = (int)(amb.distanceWhenQuestTaken / 100);
				Assert.True(hundreds >= 1);
				DriveInto(amb.questDestination.transform.position);
				Assert.Equal(money + 9 * hundreds, Data.totalMoney);
				Assert.Equal(score + 75 * hundreds, Data.totalScore);
				Wait(1.2f);    // the panel slides out, the end box in
				Assert.Contains("LabelQuestEndMoney: $" + 9 * hundreds, Show());
				break;
			case QuestData.Quests.DRIFT:    // each drift pays; added to the totals when time is up
				Assert.Contains("LabelDriftCountDown: " + Countdown.ToString("0.0"), Show());
				Press("BtnVehicle_btnGas");
				Press("SteerWheel");
				Do("drag SteerWheel 500");
				Wait(4);
				Release("SteerWheel");
				Wait(0.5f);
				Release("BtnVehicle_btnGas");
				int drift = Q(QuestData.Quests.DRIFT).questCompletionMoney;
				Assert.True(drift >= 5);
				Assert.Contains("LabelDriftMoney: $" + drift, Show());
				Wait(Countdown + 0.2f);
				Assert.Equal(money + drift, Data.totalMoney);
				break;
			case QuestData.Quests.CHEST:    // pays 100 to 299 at once
				Assert.InRange(Data.totalMoney - money, 100, 299);
				Assert.Contains("LabelChestMoney: $" + (Data.totalMoney - money), Show());
				break;
			case QuestData.Quests.CAR_KEY:    // counted at once
				Assert.Equal(money, Data.totalMoney);
				break;
			case QuestData.Quests.FLAG:    // five flags, 10 and 50 each
				Assert.Contains("LabelFlagCountDown: " + Countdown.ToString("0.0"), Show());
				QuestFlag flag = (QuestFlag)Q(QuestData.Quests.FLAG);
				for (int i = 0; i < 5; i++) DriveInto(flag.flag.transform.position);
				Assert.Equal(money + 50, Data.totalMoney);
				Assert.Equal(score + 250, Data.totalScore);
				break;
			}
			Assert.False(Q(kinds[n]).isQuestActive);
			Assert.Equal(1, Completed(kinds[n]));

			// Five seconds after the end the boxes hidden at the start come back.
			Car.position = taken;    // the drive back
			Wait(QM.timerFullQuestEnd - QM.timer - 0.2f);
			Assert.Equal(0, BoxesShown());
			Wait(0.4f);
			Assert.False(QM.isQuestActive);
			returned += hidden.Length;
			Assert.All(hidden, b => Assert.True(b.gameObject.activeSelf));
		}
		Assert.True(returned > 0);
	}

	[Fact]
	public void FreeRunPlacesBoxesAndTheChestAndEndsFromThePauseMenu() {
		StartFree();
		Assert.StartsWith("screen GAME_PLAY, menu NONE", Show());
		Assert.Contains("LabelFreeMode", Show());
		Assert.True(BoxesShown() > 0);
		Quest chest = Q(QuestData.Quests.CHEST);
		Assert.True(QM.isGiftQuestActive);
		Assert.Contains(QM.questBoxGiftPosition, chest.activeSpawnPointsList);
		Assert.False(Management.Instance.gpsManager.isActive);    // GPS idle
		Assert.False(Management.Instance.gpsManager.gpsArrow.gameObject.activeSelf);

		Click("BtnMenu_PAUSE");
		Click("BtnMenu_HOME");
		Assert.StartsWith("screen MENU, menu HOME", Show());
		Assert.Equal(GamePlayModes.Mode.NONE, Management.Instance.gamePlayModeManager.currentMode);
		Assert.Empty(Object.FindObjectsOfType<QuestBox>());
		Assert.False(QM.isActive);
	}

	[Fact]
	public void BoxesStandWithin125AndGoBeyondUnlessAQuestRuns() {
		StartFree();
		int near = 0;
		foreach (Quest q in QM.questsList) {
			foreach (Transform p in q.activeSpawnPointsList) {
				bool inRange = Vector3.Distance(p.position, Car.position) < 125;
				Assert.Equal(inRange, q.activeQuestBoxesList.Any(b => b.spawnedPoint == p && b.transform.position == p.position));
				if (inRange) near++;
			}
		}
		Assert.Equal(near, BoxesShown());

		Vector3 start = Car.position;
		Car.position = new Vector3(3000, 0, 3000);
		Wait(1.1f);
		Assert.Empty(Object.FindObjectsOfType<QuestBox>());
		Car.position = start;
		Wait(1.1f);
		Assert.Equal(near, BoxesShown());

		// While a quest runs the boxes stay, hidden, wherever the car goes.
		StartQuest(QuestData.Quests.FLAG);
		int placed = QM.questsList.Sum(q => q.activeQuestBoxesList.Count);
		Car.position = new Vector3(3000, 0, 3000);
		Wait(2.1f);
		Assert.Equal(placed, QM.questsList.Sum(q => q.activeQuestBoxesList.Count));
		Assert.Equal(0, BoxesShown());
	}

	[Fact]
	public void ASecondCarKeyPanelSlidesInAtOnceAndStays() {
		StartFree();
		StartQuest(QuestData.Quests.CAR_KEY);
		Transform panel = GameObject.Find("Container_CAR_KEY").transform;
		Wait(1.2f);
		Assert.Equal(200, panel.localPosition.y);    // in; it stays 3 s, then slides out
		WindDown();
		StartQuest(QuestData.Quests.CAR_KEY);
		Wait(1.2f);
		Assert.Equal(200, panel.localPosition.y);
		Wait(2);
		Assert.True(panel.gameObject.activeInHierarchy);
	}

	[Fact]
	public void EachQuestPaysItsOwnMoneyAndScore() {
		StartFree();
		// Taxi: 7 and 50 per whole 100 between pickup and destination.
		int money = Data.totalMoney, score = Data.totalScore;
		QuestTaxi taxi = (QuestTaxi)Q(QuestData.Quests.TAXI);
		// A fare may go to its own pickup point, a trip that ends at once: then another box.
		for (int i = 0; i < 4; i++) {
			StartQuest(QuestData.Quests.TAXI);
			if (taxi.distanceToTargetWhenQuestTaken >= 30) break;
			WindDown();
		}
		int hundreds = (int)(taxi.distanceToTargetWhenQuestTaken / 100);
		Assert.InRange(Countdown, taxi.distanceToTargetWhenQuestTaken / 10 - 0.5f, taxi.distanceToTargetWhenQuestTaken / 10);
		DriveInto(taxi.questDestination.transform.position);
		Assert.Equal(money + 7 * hundreds, Data.totalMoney);
		Assert.Equal(score + 50 * hundreds, Data.totalScore);
		Assert.Equal(1, Completed(QuestData.Quests.TAXI));
		WindDown();

		// Speed record: beat 110 (no record yet) in 30 s, paid the record and 250.
		money = Data.totalMoney; score = Data.totalScore;
		StartQuest(QuestData.Quests.SPEED_RECORD);
		Press("BtnVehicle_btnGas");
		Wait(4);
		Assert.True(Q(QuestData.Quests.SPEED_RECORD).isQuestActive);
		Wait(3);
		Release("BtnVehicle_btnGas");
		Assert.False(Q(QuestData.Quests.SPEED_RECORD).isQuestActive);
		Assert.Equal(money + 110, Data.totalMoney);
		Assert.Equal(score + 250, Data.totalScore);
		WindDown();

		// Thug life: slow motion, then 5 to 29 and 200.
		money = Data.totalMoney; score = Data.totalScore;
		StartQuest(QuestData.Quests.THUG_LIFE);
		Assert.True(Time.timeScale < 1);
		Wait(3);
		Assert.Equal(1f, Time.timeScale);
		Assert.InRange(Data.totalMoney - money, 5, 29);
		Assert.Equal(score + 200, Data.totalScore);
		Assert.Equal(1, Completed(QuestData.Quests.THUG_LIFE));
	}

	[Fact]
	public void FlagsLeadOutwardEachLegTimedFromTheLastAndFiveWin() {
		StartFree();
		int money = Data.totalMoney;
		StartQuest(QuestData.Quests.FLAG);
		QuestFlag quest = (QuestFlag)Q(QuestData.Quests.FLAG);
		Transform flag = quest.flag.transform, arrow = Management.Instance.gpsManager.gpsArrow;
		Vector3 pickup = quest.spawnPointQuestTaken.position, last = pickup;
		float reach = 0;
		for (int i = 1; i <= 5; i++) {
			Vector3 at = flag.position;
			Assert.True(Vector3.Distance(at, pickup) >= reach);    // the next nearest to the pickup
			reach = Vector3.Distance(at, pickup);
			Assert.InRange(Countdown, Vector3.Distance(at, last) / 10 - 1, Vector3.Distance(at, last) / 10);
			Assert.True(arrow.gameObject.activeSelf);
			Assert.Equal(10 * (i - 1), quest.questCompletionMoney);
			last = at;
			DriveInto(at);
		}
		Assert.False(quest.isQuestActive);
		Assert.False(flag.gameObject.activeSelf);
		Assert.False(arrow.gameObject.activeSelf);
		Assert.Equal(money + 50, Data.totalMoney);
	}

	[Fact]
	public void WhenTheCountdownEndsTimedTripsFailAndScoreQuestsSucceed() {
		StartFree();
		foreach (QuestData.Quests type in new QuestData.Quests[] { QuestData.Quests.AMBULANCE, QuestData.Quests.FLAG,
				QuestData.Quests.SPEED_RECORD, QuestData.Quests.AIR_TIME, QuestData.Quests.DRIFT }) {
			int money = Data.totalMoney, score = Data.totalScore;
			StartQuest(type);
			Wait(Countdown - 0.2f);
			Assert.True(Q(type).isQuestActive);
			Wait(0.4f);
			Assert.False(Q(type).isQuestActive);
			bool success = type == QuestData.Quests.AIR_TIME || type == QuestData.Quests.DRIFT;
			Assert.Equal(success ? 1 : 0, Completed(type));
			Assert.Equal(money, Data.totalMoney);
			Assert.Equal(score, Data.totalScore);
			Assert.False(Management.Instance.timeManager.isCountDownActive);
			WindDown();
		}
	}
}
