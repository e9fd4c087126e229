/*
 * Tests obstacle mode, where the drop item manager throws pooled items ahead of the car from
 * active pivots. Items lists the active children of the DropItemPool object, and Pivots counts the
 * active pivots. The first test goes from the store prompt through a traffic-free run to game over
 * after three crashes. The second checks that pivots are added over time and that items left
 * behind the car are taken back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ObstacleTests : RunTest {

	static DropItemManager Drops { get { return M.dropItemManager; } }

	static Transform[] Items() {
		return GameObject.Find("DropItemPool").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
	}

	static int Pivots() { return Drops.pivots.Count(p => p.gameObject.activeInHierarchy); }

	[Fact]
	public void ObstacleIsBoughtThenItemsAreThrownAheadUntilTheCrashesEndIt() {
		Click("BtnPlay_OBSTACLE");
		Assert.Equal(UI_Menus.Menu.STORE, Menu);
		Click("BtnActionGame_MENU_BACK");
		Play(GamePlayModes.Mode.OBSTACLE);
		Assert.Equal(0, M.trafficManager.trafficLanes.Sum(l => l.vehicleCount));
		Assert.True(WaitFor(() => Items().Length > 0, 8));
		Assert.Contains(Items(), t => t.position.x > Car.transform.position.x + 50);
		for (int i = 0; i < 6 && Menu != UI_Menus.Menu.GAME_OVER; i++) {
			int crashes = Data.currentCrash;
			// Waits up to 3 s for a crash; if none comes, an item is placed with Place, and there
			// are at most six rounds.
			WaitFor(() => Data.currentCrash > crashes, 3);
			if (Data.currentCrash == crashes) Place("DropItemPool", Drops.dropItemList[0], 20, 0);
		}
		Assert.True(WaitFor(() => Menu == UI_Menus.Menu.GAME_OVER, 3));
		Assert.Equal(3, Data.currentCrash);
		// Removing the distance part (500 per unit) from the score must leave a positive multiple
		// of 175: 350 passes, 300 fails.
		int items = Data.currentScore - (int)(Data.currentDistance * 500);
		Assert.True(items > 0 && items % 175 == 0);
		Wait(1);
		Assert.NotNull(Line("LabelGameOver_OBSTACLE"));
	}

	[Fact]
	public void OneMorePivotThrowsEachThirtySecondsAndPassedItemsAreReturned() {
		Play(GamePlayModes.Mode.OBSTACLE);
		Brake(true);
		Wait(29);
		// There is one pivot at 29 s and two by 31 s; a standing car gets nothing thrown at it.
		Assert.Equal(1, Pivots());
		Assert.Equal(0, Drops.droppedItemCount);   // nothing is thrown at a car standing still
		Wait(2);
		Assert.Equal(2, Pivots());
		Wait(30);
		Assert.Equal(3, Pivots());
		Brake(false);
		Assert.True(WaitFor(() => Drops.droppedItemCount > 0, 8));
		Assert.Equal(0, Drops.droppedItemCount % 3);   // one from each pivot

		GoHome();
		Assert.Empty(Items());
		Play(GamePlayModes.Mode.OBSTACLE);
		Assert.Equal(1, Pivots());
		for (int i = 0; i < 14; i++) {
			Wait(0.5f);
			// No active item may lie more than 50 behind the car, with 1 unit of slack.
			foreach (Transform t in Items()) Assert.True(t.position.x > Car.transform.position.x - 1 - 50);
		}
		Assert.True(Drops.droppedItemCount > 2);
	}
}
