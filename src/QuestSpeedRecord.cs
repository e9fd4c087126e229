/*
 * Runs a timed quest that the player wins by going faster than a target speed within 30 seconds.
 * startQuest sets the target from the saved best speed and starts the shared countdown.
 * updateQuest polls the player vehicle and completes with success. When the countdown's static
 * completion event fires, the quest completes with failure.
 */
using UnityEngine;

public class QuestSpeedRecord : Quest {
    public float previousBestSpeed;
    
    void Awake(){
        questType = QuestData.Quests.SPEED_RECORD;
    }
    
    void OnEnable(){
        TimeManager.onCountDownCompleted += endQuestByTimesIsUp;
    }
    
    void OnDisable(){
        TimeManager.onCountDownCompleted -= endQuestByTimesIsUp;
    }

    public void endQuestByTimesIsUp(){
        completeQuest(false);
    }
    
    public override void startQuest(QuestBox questBox){
        base.startQuest(questBox);
        previousBestSpeed = DataCenter.Instance.gameData.bestSpeed;
        // The target never drops below 110, so a saved best of 80 still asks for more than 110.
        if(previousBestSpeed < 110){
            previousBestSpeed = 110;
        }
        questTime = 30.0f;
        Management.Instance.timeManager.startCountDown(questTime);
    }
    
    public override void updateQuest(){
        if(Management.Instance.vehicleManager.playerVehicle.speed > previousBestSpeed){
            completeQuest(true);
        }
    }
    
    public override void setUpQuestCompletionData(bool success){
        if(success){
            // The reward is the target speed with its fraction dropped, so a target of 143.7 pays
            // 143.
            questCompletionMoney = (int)previousBestSpeed;
            questCompletionScore = 250;
        }else{
            questCompletionMoney = 0;
            questCompletionScore = 0;
        }
    }
    
    public override void completeQuest(bool success){
        // The countdown event reaches this handler even when the quest is not running, so this
        // guard ignores calls made before the quest starts or after it ends.
        if(isQuestActive){
            Management.Instance.vehicleManager.playerVehicle.isAirTimeActive = false;
            // The countdown is stopped before the base completion so it cannot fire a second time
            // and report failure.
            Management.Instance.timeManager.resetCountDown();
            base.completeQuest(success);
        }
    }
}
