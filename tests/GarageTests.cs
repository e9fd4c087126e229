/*
 * Drives the garage menu through the shop helpers and checks the effects: money, each car's lock
 * state, and the player's selected car. Each action clicks a named button, and Show() returns the
 * resulting screen dump. The first test goes through a refused buy, an earned buy, selection and a
 * restart. The second checks that stepping through carList wraps at both ends and skips entries
 * whose isInUse is false. Garage, PlayerCar and Locked read the singletons on every call, so they
 * always reflect the state after the latest click.
 */
using UnityEngine;
using Xunit;

public class GarageTests : ShopTest {

	static GarageManager Garage { get { return Management.Instance.garageManager; } }

	static CarData.Cars PlayerCar { get { return DataCenter.Instance.playerData.playerCar; } }

	static bool Locked(CarData.Cars car) { return DataCenter.Instance.carData.getCarLockCondition(car); }

	[Fact]
	public void GarageBuysAndSelectsTheCarTheNextGameStartsWith() {
		Click("BtnMenu_GARAGE");
		Assert.StartsWith("screen MENU, menu GARAGE", Show());
		Assert.Contains("LabelCar_CAR_001: Rookie", Show());

		Click("BtnGarage_NEXT_CAR");
		Assert.Contains("LabelCar_CAR_002: Sprinter", Show());
		Assert.DoesNotContain("LabelCar_CAR_001", Show());

		// Dearer than the welcome $1,000: refused, and locked it can't be selected.
		Assert.Contains("Insufficent Fundings | LabelNotificationText: Cost: $25,000 - Total Money: $1,000", ClickNotice("BtnGarage_BUY_CAR"));
		// A refused buy leaves the car locked (true means locked).
		Assert.True(Locked(CarData.Cars.CAR_002));
		Click("BtnGarage_SELECT_CAR");
		// Selecting a locked car is ignored, so the welcome car stays selected.
		Assert.Equal(CarData.Cars.CAR_001, PlayerCar);

		// With the money it takes exactly its price once; a second buy is refused and takes nothing.
		Click("BtnActionGame_MENU_BACK");
		EarnByTestButton();
		Click("BtnMenu_GARAGE");
		Click("BtnGarage_NEXT_CAR");
		// An empty notice text means the buy succeeded without a notification.
		Assert.Equal("", ClickNotice("BtnGarage_BUY_CAR"));
		// The balance is 1,001,000 after earning, so the buy leaves 1,001,000 − 25,000 = 976,000.
		Assert.Equal(1001000 - 25000, Money);
		Assert.False(Locked(CarData.Cars.CAR_002));
		Assert.Contains("You have already had this car", ClickNotice("BtnGarage_BUY_CAR"));
		Assert.Equal(1001000 - 25000, Money);
		// Buying unlocks only the car on show; the next car stays locked.
		Assert.True(Locked(CarData.Cars.CAR_003));
		Click("BtnGarage_SELECT_CAR");
		Assert.Equal(CarData.Cars.CAR_002, PlayerCar);

		// Browsing on without selecting keeps the selected car for the game.
		Click("BtnGarage_NEXT_CAR");
		Click("BtnActionGame_MENU_BACK");
		Click("BtnPlay_FREE");
		Assert.StartsWith("screen GAME_PLAY", Show());
		Assert.Contains("LabelCar_CAR_002: Sprinter", Show());
		Assert.Equal(CarData.Cars.CAR_002, Garage.carSelected.carID);

		// The unlock and the selection both survive a restart.
		Restart();
		Click("BtnMenu_GARAGE");
		Assert.Contains("LabelCar_CAR_002: Sprinter", Show());
		Assert.False(Locked(CarData.Cars.CAR_002));
	}

	[Fact]
	public void StepsWrapAroundSkippingCarsNotInUse() {
		Click("BtnMenu_GARAGE");
		Click("BtnGarage_PREVIOUS_CAR");
		Assert.Contains("LabelCar_CAR_005: Beast", Show());
		// Stepping back from index 0 wraps to the last of the five entries, index 4.
		Assert.Equal(4, Garage.currentCarListIndex);
		Click("BtnGarage_NEXT_CAR");
		Assert.Contains("LabelCar_CAR_001: Rookie", Show());

		// With indices 1 and 4 out of use, next from 0 gives 2, previous from 2 gives 0, and
		// previous from 0 wraps past 4 to 3.
		Garage.carList[1].isInUse = false;
		Garage.carList[4].isInUse = false;
		Click("BtnGarage_NEXT_CAR");
		Assert.Equal(2, Garage.currentCarListIndex);
		Click("BtnGarage_PREVIOUS_CAR");
		Assert.Equal(0, Garage.currentCarListIndex);
		Click("BtnGarage_PREVIOUS_CAR");
		Assert.Equal(3, Garage.currentCarListIndex);
		Assert.Contains("LabelCar_CAR_004: Drifter", Show());
		Assert.DoesNotContain("LabelCar_CAR_005", Show());
	}
}
