/*
 * Runs a taxi quest that picks a destination near the point where the quest was taken and points
 * the GPS at it. It starts a countdown that scales with distance, and the countdown's static event
 * ends the quest with failure. updateQuest keeps the live distance to the destination marker. On
 * success, the reward is derived from the distance measured at the start. completeQuest hides the
 * marker, stops the timer and GPS, and pauses the GPS manager again.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestTaxi : Quest, IHasQuestDestination{
    public QuestDestination questDestination;
    public List<Transform> possibleDestinationsList;
    public List<float> destinationDistancesList;
    public float maximumDestinationFarness;
    public float distanceToTargetWhenQuestTaken;
    public float distanceToTarget;
    
    void Awake(){
        questType = QuestData.Quests.TAXI;
    }
    
    void OnEnable(){
        TimeManager.onCountDownCompleted += endQuestByTimesIsUp;
    }
    
    void OnDisable(){
        TimeManager.onCountDownCompleted -= endQuestByTimesIsUp;
    }
    
    public override void setUpSpecials(){
        possibleDestinationsList = new List<Transform>();
        destinationDistancesList = new List<float>();
        // The destination marker stays hidden until getDestinationPoint places it.
        questDestination.gameObject.SetActive(false);
    }
    
    public void endQuestByTimesIsUp(){
        completeQuest(false);
    }
    
    public override void updateQuest(){
        // Only the distance is tracked here; it is measured from the player's playerPoint to the
        // marker.
        distanceToTarget = Vector3.Distance(questDestination.transform.position, Management.Instance.vehicleManager.playerVehicle.playerPoint.position);
    }
    
    public override void startQuest(QuestBox questBox){
        base.startQuest(questBox);
        Transform destinationPoint = getDestinationPoint();
        float farness = Vector3.Distance(destinationPoint.position, spawnPointQuestTaken.position);
        distanceToTargetWhenQuestTaken = farness;
        // Allows one second of countdown for every 10 units of straight-line distance, so a
        // destination 800 away gives 80 seconds.
        Management.Instance.timeManager.startCountDown(farness/10.0f);
        // Unpauses the GPS manager before starting it; completeQuest pauses it again.
        Management.Instance.pauseGamePlayManager(Management.Instance.gpsManager, false);
        Management.Instance.gpsManager.setGpsColor(240,224,0);
        Management.Instance.gpsManager.startGps(destinationPoint.gameObject);
    }
    
    public QuestDestination getQuestDestination(){
        return questDestination;
    }
    
    /// <summary>
    /// Needs at least one entry in spawnPointsList, because it reads the last sorted distance.
    /// Candidates are the spawn points strictly closer than a fifth of the farthest spawn point's
    /// distance. For example, a farthest distance of 2000 gives a limit of 400. If at most one
    /// point qualifies, the pick falls back to any spawn point. The marker is moved onto the chosen
    /// point.
    /// </summary>
    public Transform getDestinationPoint(){
        Transform point = null;
        possibleDestinationsList.Clear();
        destinationDistancesList.Clear();
        for(int i = 0; i < spawnPointsList.Count; i++){
            destinationDistancesList.Add(Vector3.Distance(spawnPointsList[i].position, spawnPointQuestTaken.position));
        }
        // Sorting leaves the largest distance at the end, and the next line reads it from there.
        destinationDistancesList.Sort();
        maximumDestinationFarness = destinationDistancesList[destinationDistancesList.Count-1] / 5.0f;
        for(int i = 0; i < spawnPointsList.Count; i++){
            if(Vector3.Distance(spawnPointsList[i].position, spawnPointQuestTaken.position) < maximumDestinationFarness){
                possibleDestinationsList.Add(spawnPointsList[i]);
            }
        }
        if(possibleDestinationsList.Count > 1){
            point = possibleDestinationsList[Random.Range(0, possibleDestinationsList.Count)];
        }else{
            point = spawnPointsList[Random.Range(0, spawnPointsList.Count)];
        }
        questDestination.gameObject.SetActive(true);
        questDestination.transform.position = point.position;
        return point;
    }
    
    public override void setUpQuestCompletionData(bool success){
        if(success){
            // The reward counts whole hundreds of the distance at the start, so 850 gives 8
            // hundreds, which pays 56 money and 400 score. A trip shorter than 100 pays nothing.
            questCompletionMoney = 7 * (int)(distanceToTargetWhenQuestTaken/100);
            questCompletionScore = 50 * (int)(distanceToTargetWhenQuestTaken/100);
        }else{
            questCompletionMoney = 0;
            questCompletionScore = 0;
        }
    }
    
    public override void completeQuest(bool success){
        // Only an active quest tears down, so a countdown event from another source is ignored
        // when this quest is not running.
        if(isQuestActive){
            questDestination.gameObject.SetActive(false);
            Management.Instance.timeManager.resetCountDown();
            Management.Instance.gpsManager.stopGps();
            Management.Instance.pauseGamePlayManager(Management.Instance.gpsManager, true);
            base.completeQuest(success);
        }
    }
}
