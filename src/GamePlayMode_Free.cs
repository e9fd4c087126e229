/*
 * Free-roam mode: it starts the quest and GPS managers with GPS paused, places car and camera at
 * startPoint, creates quests, lets the player control the motor, swaps near-miss detection for
 * quest detection, applies a carbon theme and counts the play for analytics.
 */
using UnityEngine;

public class GamePlayMode_Free : GamePlayMode 
{

	public Transform startPoint;

	protected override void setUpSpeicalManagers()
	{
		Management.Instance.startGamePlayManager (Management.Instance.questManager);
		Management.Instance.startGamePlayManager (Management.Instance.gpsManager);
		// GPS starts and is paused at once, so it stays idle until something unpauses it.
		Management.Instance.pauseGamePlayManager (Management.Instance.gpsManager, true);
	}

	protected override void setUpSpecialManagerSettings()
	{
		Management.Instance.vehicleManager.playerVehicle.resetVehiclePosition (startPoint.position, startPoint.eulerAngles);
		// The vehicle and camera both start at this mode's own startPoint.
		Management.Instance.cameraManager.setMainCameraPosition (startPoint.position, startPoint.rotation.eulerAngles, 100f);

		Management.Instance.questManager.createAndPlaceQuests ();

		// The far clip plane comes from the free-world draw distance in the settings.
		Management.Instance.cameraManager.mainCamera.farClipPlane = SettingsManager.Instance.settings.worldDrawDistanceFreeWorld;

		Management.Instance.vehicleInput.motorType = VehicleInput.MotorType.USER_CONTROLLED;
	}

	protected override void setUpSpecialDetectors()
	{
		Management.Instance.detectorManager.vehicleDetectorAttachment.useDetector (Detectors.DetectorType.QUEST);
		// Near-miss detection is paused rather than removed, for this mode only.
		Management.Instance.detectorManager.pauseDetectorAttachment (Management.Instance.detectorManager.nearMissDetectorAttachment, true);
	}

	protected override void setUpSpecialUIGamePlayParts()
	{
		UI_MainManager.Instance.uiGamePlayManager.useUIGamePlayPart (UI_GamePlays.Part.FREE);
		UI_MainManager.Instance.uiGamePlayManager.useUIGamePlayPart (UI_GamePlays.Part.QUEST_INFO);
	}

	public override void setUpTheme()
	{
		// The mode theme is applied only when the game-play theme allows it.
		if(Management.Instance.themeManager.themeGamePlay.isUseGamePlayMode)
		{
			Management.Instance.themeManager.setTheme (Management.Instance.themeManager.themeGamePlay, Themes.Type.CARBON);
		}

		// The gift quest starts here, after the quests were created in
		// setUpSpecialManagerSettings.
		Management.Instance.questManager.startGiftQuest ();
	}

	public override void setUpAppAnalytics()
	{
		DataCenter.Instance.appAnalyticsData.increaseCountGamePlay (AppAnalyticsData.CountsGamePlay.GPM_FREE_PLAYED, false);
	}
}
