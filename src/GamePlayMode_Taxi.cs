/*
 * Taxi mode: it starts the traffic and taxi-customer managers, puts traffic under difficulty
 * control, creates the first customer and begins the search, and adds a taxi time-out ending. At
 * game end it scores distance plus customers carried.
 */
using UnityEngine;

public class GamePlayMode_Taxi : GamePlayMode 
{
	protected override void setUpSpeicalManagers()
	{
		Management.Instance.startGamePlayManager (Management.Instance.trafficManager);
		Management.Instance.startGamePlayManager (Management.Instance.taxiCustomerManager);

		// Only traffic is handed to the difficulty manager; the customer manager is not.
		Management.Instance.difficultyManager.addManager (Management.Instance.trafficManager);
	}

	protected override void setUpSpecialManagerSettings()
	{
		// The order: create the customer, switch the taxi on, then search.
		Management.Instance.taxiCustomerManager.createCustomer ();
		Management.Instance.taxiCustomerManager.isTaxiOn = true;
		Management.Instance.taxiCustomerManager.findCustomer ();

		// Random drop interval bounds of 3 to 20, wider than in obstacle mode.
		Management.Instance.dropItemManager.minTime = 3f;
		Management.Instance.dropItemManager.maxTime = 20f;

		// A fixed cap of 11, whatever the device, unlike traffic mode.
		Management.Instance.trafficManager.maxVehicleOnTraffic = 11;
	}

	protected override void setUpSpecialDetectors()
	{
		Management.Instance.detectorManager.vehicleDetectorAttachment.useDetector (Detectors.DetectorType.TAXI);
	}

	protected override void setUpSpecialUIGamePlayParts()
	{
		UI_MainManager.Instance.uiGamePlayManager.useUIGamePlayPart (UI_GamePlays.Part.TAXI);
	}

	protected override void setUpSpecialGameEnds()
	{
		// Adds a time-out ending on top of those the common setups register.
		Management.Instance.gameEndManager.useGameEnd (GameEnds.End.TIME_IS_UP_TAXI);
		UI_MainManager.Instance.uiMenuManager.setGameOverPart (GamePlayModes.Mode.TAXI);
	}

	public override void setUpTheme()
	{
		if(Management.Instance.themeManager.themeGamePlay.isUseGamePlayMode)
		{
			Management.Instance.themeManager.setTheme (Management.Instance.themeManager.themeGamePlay, Themes.Type.TAXI_YELLOW);
		}
	}

	public override void setUpAppAnalytics()
	{
		DataCenter.Instance.appAnalyticsData.increaseCountGamePlay (AppAnalyticsData.CountsGamePlay.GPM_TAXI_PLAYED, false);
	}

	public override void calculateSpecialGameEndings()
	{
		//Special Score
		//Save Score, Money
		int score = (int)(Management.Instance.vehicleManager.playerVehicle.distance * 300);

		score += (Management.Instance.taxiCustomerManager.customerCarried * 125);

		DataCenter.Instance.gameData.currentScore = score;

		DataCenter.Instance.gameData.currentMoney += (int)(Management.Instance.vehicleManager.playerVehicle.distance * 5);
	}
}
