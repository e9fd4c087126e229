/*
 * Flag-collecting quest that moves one flag object from spawn point to spawn point. Starting
 * copies the quest's spawn points, minus the one the box was taken from, and places the first
 * flag; each continueQuest pays 10 money and 50 score and places the next. Every flag gets a
 * countdown from the previous flag's distance, and running out fails the quest. The quest succeeds
 * after numberOfFlagsToTake flags, or when too few points remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestFlag : Quest
{
	public QuestDestination flag;
	public List<Transform> spawnPointsToUseForFlags;
	public int currentNumberOfFlagsTook;
	
	public int numberOfFlagsToTake = 5;
	public Transform lastFlagPoint;
	
	
	
	// Setting up
	private void Awake()
	{
		questType = QuestData.Quests.FLAG;
	}
	
	
	private void OnEnable()
	{
		TimeManager.onCountDownCompleted += endQuestByTimesIsUp;
	}
	
	private void OnDisable()
	{
		TimeManager.onCountDownCompleted -= endQuestByTimesIsUp;
	}
	
	
	
	
    public override void setUpSpecials()
    {
    	flag.gameObject.SetActive(false);
    	spawnPointsToUseForFlags = new List<Transform>();
    }
	
	
	
	
	
	
	// Processing
	public void endQuestByTimesIsUp()
	{
		completeQuest(false);
	}
	
	
	public override void startQuest(QuestBox questBox)
	{
		base.startQuest(questBox);
		
		flag.destinationType = QuestDestination.Type.CONTINUE;
		
		currentNumberOfFlagsTook = 0;
		
		spawnPointsToUseForFlags.Clear();
		
		for (int i = 0; i < spawnPointsList.Count; i++)
		{
			spawnPointsToUseForFlags.Add(spawnPointsList[i]);
		}
		
		// Keeps a flag from landing on the point where the quest was taken.
		spawnPointsToUseForFlags.Remove(spawnPointQuestTaken);
		
		findNextFlag();
	}
	
	
	public override void continueQuest ()
	{
		base.continueQuest ();
		
		questCompletionMoney += 10;
		questCompletionScore += 50;

		findNextFlag();
	}
	
	
	private void findNextFlag()
	{
		// Flags are placed until numberOfFlagsToTake have been, then the quest completes.
		if (currentNumberOfFlagsTook < numberOfFlagsToTake)
		{
			Transform nextFlagPoint = getNextFlagPoint();

			if (nextFlagPoint == null)
			{
				completeQuest(true);
			}
			else
			{
				// Countdown at ten units per second, measured from the previous flag, or from the
				// taken point for the first: 300 units gives 30 seconds.
				float distance = Vector3.Distance(nextFlagPoint.position, spawnPointQuestTaken.position);
				
				if (lastFlagPoint != null)
				{
					distance = Vector3.Distance(nextFlagPoint.position, lastFlagPoint.position);
				}
				
				flag.gameObject.SetActive(true);
				flag.transform.position = nextFlagPoint.position;
			
				Management.Instance.timeManager.startCountDown(distance / 10);
				Management.Instance.pauseGamePlayManager(Management.Instance.gpsManager, false);
				Management.Instance.gpsManager.setGpsColor(103, 198, 246);
				Management.Instance.gpsManager.startGps(flag.gameObject);
			
				lastFlagPoint = nextFlagPoint;
			}
		}
		else
		{
			flag.destinationType = QuestDestination.Type.END;
			completeQuest(true);
		}
	}
	
	private Transform getNextFlagPoint()
	{
		Transform nextFlagPoint = null;
		
		// Picks only while more than four candidates remain; otherwise null ends the quest as a
		// success. Candidates are ranked by distance to the taken point, not to the last flag, so
		// each flag is at least as far from that point as the one before.
		if (spawnPointsToUseForFlags.Count > 4)
		{
			for (int i = 0; i < spawnPointsToUseForFlags.Count; i++)
			{
				if (i == 0)
				{
					nextFlagPoint = spawnPointsToUseForFlags[0];
				}
				else
				{
					float candidateDistance = Vector3.Distance(spawnPointsToUseForFlags[i].position, spawnPointQuestTaken.position);
					float closestDistance = Vector3.Distance(nextFlagPoint.position, spawnPointQuestTaken.position);
				
					if (candidateDistance < closestDistance)
					{
						nextFlagPoint = spawnPointsToUseForFlags[i];
					}
				}
			}
			
			spawnPointsToUseForFlags.Remove(nextFlagPoint);
			currentNumberOfFlagsTook++;
		}
		
		return nextFlagPoint;
	}
	
	public override void completeQuest(bool success)
	{
		if (isQuestActive)
		{
			if (success) log("Quest ended by success."); 
			else log("Quest ended by failure.");
		
			// Clearing lastFlagPoint makes the next run's first countdown measure from its own
			// taken point.
			lastFlagPoint = null;
			
			currentNumberOfFlagsTook = 0;
			spawnPointsToUseForFlags.Clear();
			
			flag.gameObject.SetActive(false);
			
			Management.Instance.timeManager.resetCountDown();
		
			Management.Instance.gpsManager.stopGps();
			Management.Instance.pauseGamePlayManager(Management.Instance.gpsManager, true);
			
			base.completeQuest(success);
		}
	}
	
	
	public override void reset ()
	{
		base.reset ();
		
		spawnPointsToUseForFlags.Clear();
		flag.destinationType = QuestDestination.Type.CONTINUE;
		lastFlagPoint = null;
		currentNumberOfFlagsTook = 0;
	}
}
