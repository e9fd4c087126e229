/*
 * Plays taxi mode, moving the customer and the drop point near the car instead of driving to them.
 * It checks the search and carry states, their countdowns, the fare and the run's score.
 */
using UnityEngine;
using Xunit;

public class TaxiTests : RunTest {

	static TaxiCustomerManager Taxi { get { return M.taxiCustomerManager; } }

	[Fact]
	public void TaxiIsBoughtThenACustomerIsCarriedToTheDropPointAndPaid() {
		Click("BtnPlay_TAXI");
		Assert.Equal(UI_Menus.Menu.STORE, Menu);
		Click("BtnActionGame_MENU_BACK");
		Play(GamePlayModes.Mode.TAXI);
		Wait(2);
		Assert.NotNull(Line("LabelFindCustomer"));
		Assert.Equal("00:44", Line("LabelFindCountdown"));
		Transform customer = Taxi.customerObject;
		// The customer starts more than 200 ahead of the car.
		Assert.True(customer.gameObject.activeSelf && customer.position.x > Car.transform.position.x + 200);

		// The drive to the roadside customer: the customer is moved into the car's lane, a little ahead.
		customer.position = Car.transform.position + Vector3.right * 60;
		Assert.True(WaitFor(() => Taxi.state == TaxiCustomerManager.State.CARRYING_CUSTOMER, 5));
		Assert.False(customer.gameObject.activeSelf);
		Wait(0.6f);
		Assert.NotNull(Line("LabelCarryCustomer"));
		Assert.Null(Line("LabelFindCustomer"));
		// The distance to carry is in metres and shows as kilometres with one decimal, e.g. 3400
		// gives "3.4 KM".
		Assert.Equal((Taxi.distanceToCarry / 1000).ToString("0.0") + " KM", Line("LabelTaxiDistanceTotal"));

		// The long drive to the drop point: the drop point is moved near.
		int money = Data.currentMoney;
		Taxi.dropObject.position = Car.transform.position + Vector3.right * 30;
		Assert.True(WaitFor(() => Taxi.customerCarried == 1, 3));
		Assert.InRange(Data.currentMoney - money, 100, 600);   // the fare of 100 to 499, and maybe a near miss or pickups
		Assert.Equal(TaxiCustomerManager.State.FIND_CUSTOMER, Taxi.state);
		// A drop sets the search countdown again, above 44.
		Assert.True(M.timeManager.countDownTimer > 44);
		Wait(0.6f);
		Assert.NotNull(Line("LabelFindCustomer"));

		GoHome();
		// With one customer carried, the score is the distance times 300, truncated, plus 125,
		// e.g. 1.5 km gives 450 + 125 = 575.
		Assert.Equal((int)(Data.currentDistance * 300) + 125, Data.currentScore);
	}

	[Fact]
	public void CarryTimeoutOnlyStartsANewSearchWhileSearchTimeoutEndsTheRun() {
		Play(GamePlayModes.Mode.TAXI);
		Brake(true);
		Wait(2);
		// With the brake held, a customer 4 ahead is reached within two frames.
		Taxi.customerObject.position = Car.transform.position + Vector3.right * 4;
		Frames(2);
		Assert.Equal(TaxiCustomerManager.State.CARRYING_CUSTOMER, Taxi.state);
		// Waits out the carry countdown with a second to spare.
		Wait(M.timeManager.countDownTimer + 1);
		Assert.Equal(TaxiCustomerManager.State.FIND_CUSTOMER, Taxi.state);
		Assert.False(Taxi.isCarryingCustomer);
		Assert.Equal(0, Taxi.customerCarried);
		Assert.StartsWith("screen GAME_PLAY", Show());

		// Waiting 46 seconds outlasts the new search, which ends the run.
		Wait(46);
		Assert.Equal(UI_Menus.Menu.GAME_OVER, Menu);
		Assert.NotNull(Line("LabelGameOver_TAXI"));
		Assert.Null(Line("LabelGameOver_TRAFFIC"));
	}

	[Fact]
	public void CarryCountdownIsAShrinkingShareOfEachThousandToCarry() {
		Play(GamePlayModes.Mode.TAXI);
		Brake(true);
		Wait(1);
		// Seconds a thousand: 27 less one a customer carried, never under 20.
		int[] carried = { 0, 1, 5, 7, 12 }, seconds = { 27, 26, 22, 20, 20 };
		for (int i = 0; i < carried.Length; i++) {
			Taxi.customerCarried = carried[i];
			Taxi.takeCustomer();
			// The range keeps the whole thousands between 2 and 4.
			Assert.InRange(Taxi.distanceToCarry, 2100, 4500);
			// The thousands are truncated: carried 5 and 3400 to carry give 22 × 3 = 66 seconds.
			Assert.Equal(seconds[i] * (int)(Taxi.distanceToCarry / 1000), M.timeManager.countDownTimer);
			// The drop point is placed the distance to carry ahead of the car along x.
			Assert.Equal(Car.transform.position.x + Taxi.distanceToCarry, Taxi.dropObject.position.x, 2);
		}
	}
}
