/*
 * Ambulance quest: on start it picks the hospital nearest to where the box was taken, shows it,
 * gives a countdown proportional to that distance and points the GPS at it. Running out of time
 * fails the quest. Completion hides every hospital, stops the countdown and GPS, pauses the GPS
 * manager and pays out by distance.
 */
using UnityEngine;

public class QuestAmbulance : Quest, IHasQuestDestination
{
	public QuestDestination questDestination;
	public float distanceWhenQuestTaken;
	
	
	public Transform[] hospitalsList;
	
	
	
	// Setting up
	private void Awake()
	{
		questType = QuestData.Quests.AMBULANCE;
	}
	
	
    public override void setUpSpecials()
    {
    	setActiveHospitals(false);
    }
	
	private void OnEnable()
	{
		TimeManager.onCountDownCompleted += endQuestByTimesIsUp;
	}
	
	private void OnDisable()
	{
		TimeManager.onCountDownCompleted -= endQuestByTimesIsUp;
	}
	
	
	
	
	public void setActiveHospitals(bool active)
	{
		for (int i = 0; i < hospitalsList.Length; i++)
		{
			hospitalsList[i].gameObject.SetActive(active);
		}
	}
	
	
	
	
	public void endQuestByDestinationReach(GameObject crasher, GameObject crashedObject, int crashCounter)
	{
		completeQuest(true);
	}
	
	public void endQuestByTimesIsUp()
	{
		completeQuest(false);
	}
	
	
	public override void startQuest(QuestBox questBox)
	{
		base.startQuest(questBox);

		Transform destinationHospital = getDestinationPoint();
		distanceWhenQuestTaken = Vector3.Distance(destinationHospital.position, spawnPointQuestTaken.position);
		// Allows one second per eleven distance units: a hospital 550 units away gives 50 seconds.
		questTime = distanceWhenQuestTaken / 11.0f;
		
		Management.Instance.timeManager.startCountDown(questTime);
		Management.Instance.pauseGamePlayManager(Management.Instance.gpsManager, false);
		Management.Instance.gpsManager.setGpsColor(220, 31, 31);
		Management.Instance.gpsManager.startGps(destinationHospital.gameObject);
	}
	
	
	
	public QuestDestination getQuestDestination()
	{
		return questDestination;
	}
	
	
	public Transform getDestinationPoint()
	{
		Transform destinationPoint = null;
		
		// Linear nearest search seeded with the first hospital; on equal distances the earlier
		// hospital is kept.
		for (int i = 0; i < hospitalsList.Length; i++)
		{
			if (i == 0)
			{
				destinationPoint = hospitalsList[0];
			}
			else
			{
				float candidateDistance = Vector3.Distance(hospitalsList[i].position, spawnPointQuestTaken.position);
				float closestDistance = Vector3.Distance(destinationPoint.position, spawnPointQuestTaken.position);
				
				if (candidateDistance < closestDistance)
				{
					destinationPoint = hospitalsList[i];
				}
			}
		}
		
		// As a side effect, the chosen hospital is shown and its QuestDestination becomes the one
		// getQuestDestination returns.
		destinationPoint.gameObject.SetActive(true);
		questDestination = destinationPoint.GetComponent<QuestDestination>();

		return destinationPoint;
	}
	
	
	
	public override void setUpQuestCompletionData(bool success)
	{
		if (success)
		{
			// Only whole hundreds of distance count: 550 units gives 5, so 45 money and 375 score,
			// and under 100 units pays nothing.
			questCompletionMoney = 9 * (int)(distanceWhenQuestTaken / 100);
			questCompletionScore = 75 * (int)(distanceWhenQuestTaken / 100);
		}
		else
		{
			questCompletionMoney = 0;
			questCompletionScore = 0;
		}
		
	}
	
	
	public override void completeQuest(bool success)
	{
		if (isQuestActive)
		{
			setActiveHospitals(false);
			
			Management.Instance.timeManager.resetCountDown();
		
			Management.Instance.gpsManager.stopGps();
			Management.Instance.pauseGamePlayManager(Management.Instance.gpsManager, true);
			
			base.completeQuest(success);
		}
	}

}
