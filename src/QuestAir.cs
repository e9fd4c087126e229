/*
 * Air-time quest: starting it runs a fixed 15-second countdown and flags the player vehicle for
 * air tracking. Each completed air adds money and score, and when the countdown runs out the quest
 * completes as a success.
 */
using UnityEngine;

public class QuestAir : Quest
{
	
	
	
	
	// Setting up
	
	
	
	private float airTime = 15.0f; 
	
	private void Awake()
	{
		questType = QuestData.Quests.AIR_TIME;
	}
	
	private void OnEnable()
	{
		TimeManager.onCountDownCompleted += endQuestByTimesIsUp;
		VehicleAttachment.onAirCompleted += aired;
	}
	
	private void OnDisable()
	{
		TimeManager.onCountDownCompleted -= endQuestByTimesIsUp;
		VehicleAttachment.onAirCompleted -= aired;
	}
	
	
	
	
	
	// Processing
	public void endQuestByTimesIsUp()
	{
		completeQuest(true);
	}
	
	
	public override void startQuest(QuestBox questBox)
	{
		base.startQuest(questBox);
		
		Management.Instance.timeManager.startCountDown(airTime);
		Management.Instance.vehicleManager.playerVehicle.isAirTimeActive = true;
	}
	
	
	// This will be get completion data from player within this quest
	public void aired(float seconds)
	{
		// Both casts truncate: 2.5 seconds of air gives 10 money and 62 score. There is no active
		// check here, so any air event received while this component is enabled adds to the
		// totals.
		questCompletionMoney += (int)(4 * seconds);
		questCompletionScore += (int)(25.0f * seconds);
		
		if (seconds > DataCenter.Instance.gameData.bestAirTime)
		{
			DataCenter.Instance.gameData.bestAirTime = seconds;
		}
	}
	
	
	public override void setUpQuestCompletionData(bool success)
	{
	}
	
	
	public override void completeQuest(bool success)
	{
		if (isQuestActive)
		{
			if (success) log("Quest ended by success."); 
			else log("Quest ended by failure.");
			
			Management.Instance.vehicleManager.playerVehicle.isAirTimeActive = false;
			Management.Instance.timeManager.resetCountDown();
			
			base.completeQuest(success);
		}
	}

}
