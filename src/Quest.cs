/*
 * Base behaviour for a quest type. setUp gathers the children of the spawn-point container as
 * candidate points, hides them, and derives from a percentage how many quest boxes to use; the
 * quest manager then picks active points and places boxes near the player. startQuest zeroes
 * rewards and marks the quest active, and subclasses add their own flow. completeQuest fills in
 * reward data before the manager banks it, and reset restores everything for the next run.
 */
using UnityEngine;
using System.Collections.Generic;

public class Quest : MonoBehaviour
{
	public QuestData.Quests questType;
	public GameObject spawnPointsContainer;
	
	[HideInInspector]
	public Transform spawnPointQuestTaken;
	[HideInInspector]
	public int numberOfQuestBoxesToUse;
	public int questBoxPercentage = 50;
	[HideInInspector]
	public List<Transform> spawnPointsList; // In case of spawn quest point(s)
	[HideInInspector]
	public List<Transform> activeSpawnPointsList;
	[HideInInspector]
	public List<Transform> activeSpawnPointsInUseList; // Use when it placed
	[HideInInspector]
	public List<QuestBox> activeQuestBoxesList;
	
	public Texture questBoxTexture;

	[HideInInspector]
	public bool isQuestActive;
	[HideInInspector]
	public bool isSuccess;
	[HideInInspector]
	public float questTime;
	[HideInInspector]
	public int questCompletionMoney;
	[HideInInspector]
	public int questCompletionScore;
	
	
	// Setting up
	public void setUp()
	{
		spawnPointsList = new List<Transform>();
		activeSpawnPointsList = new List<Transform>();
		activeSpawnPointsInUseList = new List<Transform>();
		activeQuestBoxesList = new List<QuestBox>();
		
		setSpawnPoints();
		
		
		// Set how many questBox to use from the all spawn points
		if (questBoxPercentage <= 0)
		{
			numberOfQuestBoxesToUse = 0;
		}
		else if (questBoxPercentage >= 100)
		{
			numberOfQuestBoxesToUse = spawnPointsList.Count;
		}
		else
		{
			// Integer division rounds down: 50 percent of 7 points gives 350 / 100 = 3 boxes.
			numberOfQuestBoxesToUse = (questBoxPercentage * spawnPointsList.Count) / 100;
		}
		
		setUpSpecials();
	}
	
	
	public virtual void setUpSpecials()
	{}
	
	
	
	public virtual void updateQuest()
	{}
	
	
	public void setSpawnPoints()
	{
		// Clearing first makes the call repeatable; the quest manager calls it again after picking
		// points, which refills the list with every child.
		spawnPointsList.Clear();
		
		for (int i = 0 ; i < spawnPointsContainer.transform.childCount; i++)
		{
			spawnPointsList.Add(spawnPointsContainer.transform.GetChild(i));
			spawnPointsContainer.transform.GetChild(i).gameObject.SetActive(false);
		}	
	}
	
	
	public void setActiveQuestBoxes(bool active)
	{
		for (int i = 0; i < activeQuestBoxesList.Count; i++)
		{
			// Boxes already taken stay hidden when all boxes are shown again.
			if (!activeQuestBoxesList[i].isUsed)
			{
				activeQuestBoxesList[i].gameObject.SetActive(active);
			}
		}	
	}
	
	
	public virtual void startQuest(QuestBox questBox)
	{
		isQuestActive = true;
		questCompletionMoney = 0;
		questCompletionScore = 0;
		log("Quest Starting.");
	}
	
	
	public virtual void continueQuest()
	{
		log("Contuning quest.");
	}
	
	
	public virtual void completeQuest(bool success)
	{
		isSuccess = success;
		
		// Rewards must be set before the manager call, which adds them to the player's totals.
		setUpQuestCompletionData(success);
		
		Management.Instance.questManager.completeQuest(success);
		
		if (success)
		{
			DataCenter.Instance.questData.increaseCountQuestCompleted(questType, false);
		}
		
		// Cleared last, so the subclass guards on isQuestActive turn any later completion call
		// into a no-op.
		isQuestActive = false;
		
		log("Quest Completed. Success: " + success.ToString());
	}
	
	
	public virtual void setUpQuestCompletionData(bool success)
	{
	}
	
	
	public virtual void reset()
	{
		for (int i = 0; i < activeQuestBoxesList.Count; i++)
		{
			activeQuestBoxesList[i].gameObject.GetComponent<RotateY>().enabled = false;
			activeQuestBoxesList[i].reset();
		}
		
		spawnPointsList.Clear();
		activeSpawnPointsList.Clear();
		activeSpawnPointsInUseList.Clear();
		activeQuestBoxesList.Clear();
		
		spawnPointQuestTaken = null;
		
		isQuestActive = false;
		isSuccess = false;
		questTime = 0.0f;
		questCompletionMoney = 0;
		questCompletionScore = 0;
		
		log("Reset quest.");
	}
	
	
	public void setSpawnPointQuestTaken(Transform sp)
	{
		spawnPointQuestTaken = sp;
	}
	
	
	public void log(string info)
	{
		MasterDebug.log("Quest" + questType.ToString() + ": " + info);
	}
}
