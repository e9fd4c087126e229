/*
 * A common setup that every run using it shares: it starts the core game-play managers, puts the
 * saved player car into play, and adds the run's results to the saved totals and bests at game
 * end. It fills the hooks that GamePlayModeCommonSetUp.setUp calls in fixed order. Its
 * calculateGameEndings runs after the mode's own special endings, so it adds the score and money
 * the mode has just set.
 */
using UnityEngine;

public class CommonSetUp_All : GamePlayModeCommonSetUp 
{	

	protected override void setUpManagers ()
	{
		// Managers start in this order; vehicleInput starts after vehicleManager.
		Management.Instance.startGamePlayManager(Management.Instance.gameEndManager);
		Management.Instance.startGamePlayManager(Management.Instance.detectorManager);
		Management.Instance.startGamePlayManager(Management.Instance.timeManager);
		Management.Instance.startGamePlayManager(Management.Instance.cameraManager);
		Management.Instance.startGamePlayManager(Management.Instance.vehicleManager);
		Management.Instance.startGamePlayManager(Management.Instance.vehicleInput);
	}

	protected override void setUpManagerSettings ()
	{
		// Activates the car saved as the player's car and writes it back as playerCar.
		Management.Instance.garageManager.setCarGameStart (DataCenter.Instance.playerData.playerCar);
		Management.Instance.cameraManager.setCamerasActive (true);
		// Another common setup in the same list can overwrite this value; the challenge setup sets
		// 250. The one that runs later in the array wins.
		Management.Instance.vehicleSteerWheelInput.wheelAngleMax = 500;
		Management.Instance.storeManager.setUpStoreItemFunctionalites ();

		// Sets the global listener volume back to full for every run.
		AudioListener.volume = 1;
	}

	protected override void setUpDetectors()
	{
		
	}

	protected override void setUpGameEnds()
	{
		// Here the only game end is the user ending the run; other setups add more.
		Management.Instance.gameEndManager.useGameEnd (GameEnds.End.BY_USER);
	}

	protected override void setUIGamePlayParts()
	{
		UI_MainManager.Instance.uiGamePlayManager.useUIGamePlayPart (UI_GamePlays.Part.MENU_BUTTONS);
		UI_MainManager.Instance.uiGamePlayManager.useUIGamePlayPart (UI_GamePlays.Part.VEHICLE_CONTROLS);
		UI_MainManager.Instance.uiGamePlayManager.useUIGamePlayPart (UI_GamePlays.Part.TELEMETRY);
	}

	public override void calculateGameEndings()
	{
		//standart calculatins: the run's money, score and distance join the totals, and the bests rise
		GameDataObject gameData = DataCenter.Instance.gameData;
		gameData.totalMoney += gameData.currentMoney;
		gameData.totalScore += gameData.currentScore;
		gameData.totalDistance += gameData.currentDistance;
		// Example: currentScore 1200 against bestScore 1000 makes 1200 the new best. A lower score
		// leaves it as it is.
		if (gameData.currentScore > gameData.bestScore) gameData.bestScore = gameData.currentScore;
		if (gameData.currentBestSpeed > gameData.bestSpeed) gameData.bestSpeed = gameData.currentBestSpeed;

		MasterDebug.log ("CommonSetUpAll: Calculatiin best data...");
	}
}
