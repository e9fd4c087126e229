/*
 * Drift quest: a 45-second countdown during which each finished drift adds money and score and may
 * set a new best drift time. When the countdown ends the quest completes as a success, and
 * completion switches off the vehicle's drift tracking.
 */
using UnityEngine;

public class QuestDrift : Quest
{
	
	
	// Setting up
	private void Awake()
	{
		questType = QuestData.Quests.DRIFT;
	}
	
	private void OnEnable()
	{
		VehicleAttachment.onDriftCompleted += completeDrift;
		TimeManager.onCountDownCompleted += endQuestByTimesIsUp;
	}
	
	private void OnDisable()
	{
		VehicleAttachment.onDriftCompleted -= completeDrift;
		TimeManager.onCountDownCompleted -= endQuestByTimesIsUp;
	}

	
	
	
	
	// Player
	// This will be get completion data from player within this quest
	public void completeDrift(float seconds)
	{
		if (isQuestActive)
		{
			// Truncated per drift: 3.3 seconds gives 16 money and 82 score.
			questCompletionMoney += (int)(5 * seconds);
			questCompletionScore += (int)(25.0f * seconds);
			
			if (seconds > DataCenter.Instance.gameData.bestDriftTime)
			{
				DataCenter.Instance.gameData.bestDriftTime = seconds;
			}
			
			log("Drift completed with " + seconds + " seconds.");
		}
	}
	
	
	// Processing
	public void endQuestByTimesIsUp()
	{
		completeQuest(true);
	}
	
	
	public override void startQuest(QuestBox questBox)
	{
		base.startQuest(questBox);
		
		Management.Instance.vehicleManager.playerVehicle.isDriftTimeActive = true;
		
		questTime = 45.0f;
		Management.Instance.timeManager.startCountDown(questTime);
	}
	
	
	public override void completeQuest(bool success)
	{
		if (isQuestActive)
		{
			Management.Instance.vehicleManager.playerVehicle.isDriftTimeActive = false;
			Management.Instance.timeManager.resetCountDown();
			
			base.completeQuest(success);
		}
	}
}
