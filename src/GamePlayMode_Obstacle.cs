/*
 * Obstacle mode: it hands the drop-item manager to difficulty control, drops items at a fixed
 * one-second interval, and at game end scores distance plus the number of dropped items.
 */
using UnityEngine;

public class GamePlayMode_Obstacle : GamePlayMode 
{
	protected override void setUpSpeicalManagers()
	{
		// Ties drop items to the difficulty manager; this mode starts no other manager.
		Management.Instance.difficultyManager.addManager (Management.Instance.dropItemManager);
	}

	protected override void setUpSpecialManagerSettings()
	{
		// Equal minimum and maximum make the drop interval a fixed 1.
		Management.Instance.dropItemManager.minTime = 1;
		Management.Instance.dropItemManager.maxTime = 1;
		Management.Instance.dropItemManager.setActiveFollowObject (true);
		// Recomputed after the limits above are set, so the new interval takes effect.
		Management.Instance.dropItemManager.calculateDropTime ();
	}

	protected override void setUpSpecialGameEnds()
	{
		UI_MainManager.Instance.uiMenuManager.setGameOverPart (GamePlayModes.Mode.OBSTACLE);
	}

	public override void setUpTheme()
	{
		if(Management.Instance.themeManager.themeGamePlay.isUseGamePlayMode)
		{
			Management.Instance.themeManager.setTheme (Management.Instance.themeManager.themeGamePlay, Themes.Type.ORANGE);
		}
	}

	public override void setUpAppAnalytics()
	{
		DataCenter.Instance.appAnalyticsData.increaseCountGamePlay (AppAnalyticsData.CountsGamePlay.GPM_OBSTACLE_PLAYED, false);
	}

	public override void calculateSpecialGameEndings()
	{
		//Special Score
		//Save Score, Money


		int score = (int)(Management.Instance.vehicleManager.playerVehicle.distance * 500);

		score += (Management.Instance.dropItemManager.droppedItemCount * 175);

		// Replaces currentScore, while money is added to.
		DataCenter.Instance.gameData.currentScore = score;

		DataCenter.Instance.gameData.currentMoney += (int)(Management.Instance.vehicleManager.playerVehicle.distance * 5);
	}
}
