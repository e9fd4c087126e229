/*
 * A common setup for the endless challenge world. It shows that world only while a run is live,
 * places the car and camera at startPoint, starts the road, drop, collectable, environment and
 * difficulty managers, and switches on money, crash and near-miss detection. setUpInitials hides
 * the world at load and setUpPre shows it before managers start. reset hides it again after the
 * game-end calculation.
 */
using UnityEngine;

public class CommonSetup_Challange : GamePlayModeCommonSetUp 
{	
	public Transform startPoint;
	public GameObject worldChallange;

	public override void setUpInitials()
	{
		worldChallange.SetActive (false);
	}

	protected override void setUpPre ()
	{
		worldChallange.SetActive (true);
	}

	protected override void setUpManagers ()
	{
		Management.Instance.startGamePlayManager(Management.Instance.dropItemManager);
		Management.Instance.startGamePlayManager(Management.Instance.roadManager);
		Management.Instance.startGamePlayManager(Management.Instance.collectableManager);
		Management.Instance.startGamePlayManager (Management.Instance.environmentManager);
		Management.Instance.startGamePlayManager (Management.Instance.difficultyManager);
	}

	protected override void setUpManagerSettings ()
	{
		// Both the vehicle and the main camera start from the same startPoint position and angles.
		Management.Instance.vehicleManager.playerVehicle.resetVehiclePosition (startPoint.position, startPoint.eulerAngles);
		Management.Instance.cameraManager.setMainCameraPosition (startPoint.position, startPoint.rotation.eulerAngles, 100f);

		// The first road piece is set up after the road manager has started in setUpManagers.
		Management.Instance.roadManager.initilizaFirstRoad ();

		Management.Instance.environmentManager.changeSideGroundTexture (true, 0);

		// The far clip plane comes from the challenge-world draw distance in the settings.
		Management.Instance.cameraManager.mainCamera.farClipPlane = SettingsManager.Instance.settings.worldDrawDistanceChallangeWorld;

		// NON_STOP motor type, unlike the USER_CONTROLLED type that the free mode sets.
		Management.Instance.vehicleInput.motorType = VehicleInput.MotorType.NON_STOP;

		// Halves the 500 that the All setup sets; the value left in place depends on which setup
		// runs later.
		Management.Instance.vehicleSteerWheelInput.wheelAngleMax = 250;
	}

	protected override void setUpDetectors()
	{
		// Three detectors go on the vehicle attachment, and near miss goes on its own attachment.
		Management.Instance.detectorManager.vehicleDetectorAttachment.useDetector (Detectors.DetectorType.MONEY);
		Management.Instance.detectorManager.vehicleDetectorAttachment.useDetector (Detectors.DetectorType.HARD_CRASH);
		Management.Instance.detectorManager.vehicleDetectorAttachment.useDetector (Detectors.DetectorType.CRASH);
		Management.Instance.detectorManager.nearMissDetectorAttachment.useDetector (Detectors.DetectorType.NEAR_MISS);
	}

	protected override void setUpGameEnds()
	{
		// Either kind of crash can end the run.
		Management.Instance.gameEndManager.useGameEnd (GameEnds.End.HARD_CRASH);
		Management.Instance.gameEndManager.useGameEnd (GameEnds.End.CRASH);
	}

	protected override void setUIGamePlayParts()
	{
		UI_MainManager.Instance.uiGamePlayManager.useUIGamePlayPart (UI_GamePlays.Part.CHALLANGE_COMMONS);
		UI_MainManager.Instance.uiGamePlayManager.useUIGamePlayPart (UI_GamePlays.Part.NEAR_MISS);
	}

	public override void calculateGameEndings()
	{
		//standart calculatins

		if (Management.Instance.vehicleManager.playerVehicle.distance > DataCenter.Instance.gameData.bestDistance) 
		{
			// Only raises the best. A distance of 3.2 against a best of 2.5 stores 3.2.
			DataCenter.Instance.gameData.bestDistance = Management.Instance.vehicleManager.playerVehicle.distance;
		}
	}

	public override void reset()
	{
		worldChallange.SetActive (false);
	}

}
