/*
 * Runs a quest that starts the shared slow-motion effect and counts as a success when that effect
 * ends, via the static onSlowMotionCompleted event. The reward has a random money amount and a
 * fixed score.
 */
using UnityEngine;

public class QuestThugLife : Quest {

    void Awake(){
        questType = QuestData.Quests.THUG_LIFE;
    }
    
    void OnEnable(){
        TimeManager.onSlowMotionCompleted += endQuestByTimesIsUp;
    }
    
    void OnDisable(){
        TimeManager.onSlowMotionCompleted -= endQuestByTimesIsUp;
    }
    
    public override void startQuest(QuestBox questBox){
        base.startQuest(questBox);
        Management.Instance.timeManager.resetSlowMotion();
        // A value of 9 makes the time-scale ramp gentle; see startSlowMotion.
        Management.Instance.timeManager.startSlowMotion(9);
    }
    
    public void endQuestByTimesIsUp(){
        completeQuest(true);
    }
    
    public override void setUpQuestCompletionData(bool success){
        // The integer Random.Range excludes its upper bound, so the money is between 5 and 29.
        questCompletionMoney = Random.Range(5, 30);
        questCompletionScore = 200;
    }
    
    public override void completeQuest(bool success){
        if(isQuestActive){
            base.completeQuest(success);
        }
    }
}
