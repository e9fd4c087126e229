/*
 * Traffic mode: it starts the traffic manager under difficulty control, caps traffic by device,
 * sets slow item drops and scores on distance alone.
 */
using UnityEngine;

public class GamePlayMode_Traffic : GamePlayMode 
{
	protected override void setUpSpeicalManagers()
	{
		Management.Instance.startGamePlayManager (Management.Instance.trafficManager);

		Management.Instance.difficultyManager.addManager (Management.Instance.trafficManager);
	}

	protected override void setUpSpecialManagerSettings()
	{
		// Three cases: an iOS mobile device gets 13, another mobile device gets 11, and a
		// non-mobile device gets 13.
		if(Device.isDeviceMobile())
		{
			if(Device.isDeviceIos())
			{
				Management.Instance.trafficManager.maxVehicleOnTraffic = 13;
			}
			else
			{
				Management.Instance.trafficManager.maxVehicleOnTraffic = 11;
			}
		}
		else
		{
			Management.Instance.trafficManager.maxVehicleOnTraffic = 13;
		}

		// Items drop every 15 to 30, the slowest range of the modes.
		Management.Instance.dropItemManager.minTime = 15f;
		Management.Instance.dropItemManager.maxTime = 30f;
	}

	public override void setUpTheme()
	{
		if(Management.Instance.themeManager.themeGamePlay.isUseGamePlayMode)
		{
			Management.Instance.themeManager.setTheme (Management.Instance.themeManager.themeGamePlay, Themes.Type.DARK_CARBON);
		}
	}

	protected override void setUpSpecialGameEnds()
	{
		UI_MainManager.Instance.uiMenuManager.setGameOverPart (GamePlayModes.Mode.TRAFFIC);
	}

	public override void setUpAppAnalytics()
	{
		DataCenter.Instance.appAnalyticsData.increaseCountGamePlay (AppAnalyticsData.CountsGamePlay.GPM_TRAFFIC_PLAYED, false);
	}

	public override void calculateSpecialGameEndings()
	{
		//Special Score
		//Save Score, Money
		int score = (int)(Management.Instance.vehicleManager.playerVehicle.distance * 100);
		DataCenter.Instance.gameData.currentScore = score;

		DataCenter.Instance.gameData.currentMoney += (int)(Management.Instance.vehicleManager.playerVehicle.distance * 5);

	}
}
