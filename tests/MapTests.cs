/*
 * Tests the map menu during a free run: the pointer labels and where pointers sit, and teleports
 * bought from the map. Buy opens the map, picks a teleport point when one above zero is given, and
 * presses the buy button. The tests then compare the car's position and totalMoney against the
 * prices and points fixed in their asserts. Free-run helpers such as StartQuest, Clear, DriveInto
 * and Until come from the base class, so quests and the daily chest can be set up before the map
 * opens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : FreeRunTest {

	/// <summary>The map is 600 across for the world's 2000, centred on both.</summary>
	void AtOnMap(Vector3 world, string what) {
		Vector3 p = GameObject.Find("Pointer" + what).transform.localPosition;
		// Pointer x comes from world x and pointer y from world z, both scaled by 0.3; for
		// example, world (500, 0, −250) maps to (150, −75, 0), within 0.01.
		Assert.True(Vector3.Distance(new Vector3(world.x * 0.3f, world.z * 0.3f, 0), p) < 0.01f, what + " at " + p + " for " + world);
	}

	void Buy(int point) {
		Click("BtnMenu_MAP");
		// Point 0 skips the pick, so the buy uses whatever pick is still standing.
		if (point > 0) Click("BtnTeleport_" + point);
		Click("BtnTeleport_BUY_TELEPORT");
	}

	[Fact]
	public void MapShowsThePointersAndATeleportMovesTheCarForItsPrice() {
		StartFree();
		StartQuest(QuestData.Quests.AMBULANCE);
		Click("BtnMenu_MAP");
		string shown = Show();
		Assert.StartsWith("screen MENU, menu MAP", shown);
		Assert.Contains("LabelPointerPlayer: You hare here", shown);
		Assert.Contains("LabelPointerQuestDestination: Hospital", shown);
		Assert.Contains("LabelPointerGift: DAILY CHEST QUEST", shown);

		// No point picked: told so, nothing charged, nothing moved.
		int money = Data.totalMoney;
		Vector3 at = Car.position;
		Click("BtnTeleport_BUY_TELEPORT");    // shown after the welcome reward's notice
		// The message is queued behind the welcome notice, so the check waits for it to appear.
		Until(() => Show().Contains("LabelNotificationText: Please select a teleportaion point on map"));
		Assert.Equal(money, Data.totalMoney);
		Assert.Equal(at, Car.position);

		Click("BtnTeleport_2");
		Click("BtnTeleport_BUY_TELEPORT");
		Assert.StartsWith("screen GAME_PLAY, menu NONE", Show());
		Assert.DoesNotContain("LabelPointer", Show());
		// Point 2 is at (−500, 0, −300), and a move costs 250.
		Assert.Equal(new Vector3(-500, 0, -300), Car.position);
		Assert.Equal(money - 250, Data.totalMoney);
		Wait(2);
		Press("BtnVehicle_btnGas");    // the run goes on
		Wait(1);
		Assert.True(Management.Instance.vehicleManager.playerVehicle.speed > 10);
		Release("BtnVehicle_btnGas");

		// Without the money: told so, and the car stays.
		while (Data.totalMoney >= 250) Buy(1);
		Wait(2);
		at = Car.position;
		Buy(3);
		Assert.Equal(at, Car.position);
		Assert.StartsWith("screen MENU, menu MAP", Show());
		Until(() => Show().Contains("LabelNotificationHeadline: Insufficent Fundings"));
	}

	[Fact]
	public void PointersStandWhereTheirObjectsAreInTheWorld() {
		StartFree();
		Click("BtnMenu_MAP");
		AtOnMap(Car.position, "Player");
		AtOnMap(QM.questBoxGiftPosition.position, "Gift");
		Assert.Null(GameObject.Find("PointerQuestDestination"));    // no quest
		Click("BtnActionGame_RESUME");

		// Moves to a clear spot away from any box so the player pointer is checked at a new
		// position.
		Car.position = Clear(new Vector3(500, 0, -250));
		StartQuest(QuestData.Quests.DRIFT);    // no destination
		Click("BtnMenu_MAP");
		AtOnMap(Car.position, "Player");
		Assert.Null(GameObject.Find("PointerQuestDestination"));
		Click("BtnActionGame_RESUME");
		Until(() => !Q(QuestData.Quests.DRIFT).isQuestActive);
		// The quest must end and the wind-down pass before the next quest box can start a quest.
		WindDown();

		StartQuest(QuestData.Quests.TAXI);
		Click("BtnMenu_MAP");
		AtOnMap(((QuestTaxi)Q(QuestData.Quests.TAXI)).questDestination.transform.position, "QuestDestination");
		Click("BtnActionGame_RESUME");

		// Once the daily chest is taken its pointer is gone.
		Until(() => !Q(QuestData.Quests.TAXI).isQuestActive);
		WindDown();
		Transform gift = QM.questBoxGiftPosition;
		Car.position = Clear(gift.position);
		// Waits until the chest box at the gift spawn point is shown before driving into it.
		Until(() => Q(QuestData.Quests.CHEST).activeQuestBoxesList.Any(b => b.spawnedPoint == gift && b.gameObject.activeSelf));
		DriveInto(gift.position);
		Assert.Equal(Q(QuestData.Quests.CHEST), QM.currentQuest);
		Click("BtnMenu_MAP");
		Assert.Null(GameObject.Find("PointerGift"));
	}

	[Fact]
	public void ATeleportChargesOnlyAMoveAndThePickLastsOneOpeningOfTheMap() {
		StartFree();
		int money = Data.totalMoney;
		// Teleport points 1 to 3 in order; after the i-th buy the total charge is 250 × i,
		// reaching 750 after the third.
		Vector3[] points = { new Vector3(400, 0, 400), new Vector3(-500, 0, -300), new Vector3(300, 0, -700) };
		for (int i = 1; i <= 3; i++) {
			Buy(i);
			Assert.Equal(points[i - 1], Car.position);
			Assert.Equal(money - 250 * i, Data.totalMoney);
		}
		Click("BtnMenu_MAP");
		Click("BtnTeleport_1");
		Click("BtnActionGame_RESUME");
		// The pick made before resuming is gone, so this buy with no pick neither moves the car
		// from point 3 nor charges.
		Buy(0);
		Assert.Equal(points[2], Car.position);
		Assert.Equal(money - 750, Data.totalMoney);

		// The charge is saved at once.
		Restart();
		Assert.Equal(money - 750, Data.totalMoney);
	}
}
