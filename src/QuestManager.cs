/*
 * Places and runs quests. createAndPlaceQuests sets up each quest and randomly picks its active
 * spawn points. While no quest runs, an interval check spawns pooled quest boxes at active points
 * within 125 units of the player, despawns them beyond that range, and spins only visible boxes. A
 * detected box starts its quest and hides the other boxes. On completion the rewards are banked
 * and an event fires, but the manager stays busy for five more seconds before boxes return.
 */
using UnityEngine;
using System.Collections.Generic;



public class QuestManager : GamePlayManager
{
	public Transform playerPosition;
	public GameObject questBox;
	
	public Quest[] questsList;
	
	public delegate void QuestManagerEventHandlerQuestStarted(Quest quest);
    public static event QuestManagerEventHandlerQuestStarted onQuestStarted;
	
	[HideInInspector]
	public Quest currentQuest;	
	public Quest previoisQuest;	

	public bool isQuestActive;
	public bool isFullQuestEnd;
	
	public float timer;
	public float timerFullQuestEnd;
	
	
	public bool isGiftQuestActive;
	public Transform questBoxGiftPosition;	// This will be really the position of giftQuestBox 
	 
	
	public delegate void QuestManagerEventHandlerQuestEnded(Quest quest);
    public static event QuestManagerEventHandlerQuestEnded onQuestCompleted;
	
	
	// Update
	protected override void updateManager ()
	{
		timer += Time.deltaTime;
		
		// Completion sets the deadline 5 seconds past the running timer, so the wind-down ends on
		// the first frame after it.
		if (isFullQuestEnd && (timer > timerFullQuestEnd))
		{
			fullQuestEnd();
		}
		
		if (isQuestActive && currentQuest != null)
		{
			currentQuest.updateQuest();
		}
	}
	
	protected override void updateManagerInterval()
	{
		updateQuestBoxesCondition();
	}
	
	
	private void updateQuestBoxesCondition()
	{
		if (!isQuestActive)
		{
			for (int i = 0; i < questsList.Length; i++)
			{
				for (int j = 0; j < questsList[i].activeSpawnPointsList.Count; j++)
				{
					// Distance is checked against the player vehicle's point on every interval, so
					// boxes appear and vanish as the player moves; the in-use list stops a second
					// box being placed on the same point.
					if (Vector3.Distance(questsList[i].activeSpawnPointsList[j].position, Management.Instance.vehicleManager.playerVehicle.playerPoint.position) < 125.0f)
					{
						if (!questsList[i].activeSpawnPointsInUseList.Contains(questsList[i].activeSpawnPointsList[j]))
						{
							placeQuestBoxNearBy(questsList[i], questsList[i].activeSpawnPointsList[j]);
						}
					}
					else
					{
						if (questsList[i].activeSpawnPointsInUseList.Contains(questsList[i].activeSpawnPointsList[j]))
						{
							removeQuestBoxFarAway(questsList[i], questsList[i].activeSpawnPointsList[j]);
						}
					}
			
				}
			
				for (int j = 0; j < questsList[i].activeQuestBoxesList.Count; j++)
				{
					// Spin is limited to boxes the main camera can currently see.
					if (questsList[i].activeQuestBoxesList[j].renderer.IsVisibleFrom(Management.Instance.cameraManager.mainCamera))
					{
						questsList[i].activeQuestBoxesList[j].rotateY.enabled = true;
					}
					else
					{
						questsList[i].activeQuestBoxesList[j].rotateY.enabled = false;
					}
				}			
			}
		}
	}
	
	private void placeQuestBoxNearBy(Quest quest, Transform spawnPoint)
	{
		// Pooled boxes may be reused, so each is reset before it is given this quest's type and
		// point.
		QuestBox questBoxScript = PM.spawn("QuestBoxes", questBox).GetComponent<QuestBox>();
		
		questBoxScript.gameObject.SetActive(true);
		questBoxScript.reset();
		questBoxScript.questType = quest.questType;
		questBoxScript.spawnedPoint = spawnPoint;
		
		if (quest.questBoxTexture != null)
		{
			questBoxScript.gameObject.renderer.material.SetTexture("_MainTex", quest.questBoxTexture);
		}
		
		questBoxScript.transform.position = spawnPoint.position;
		questBoxScript.gameObject.isStatic = true;
		
		quest.activeSpawnPointsInUseList.Add(spawnPoint);
		quest.activeQuestBoxesList.Add(questBoxScript);
	}	
	
	
	private void removeQuestBoxFarAway(Quest quest, Transform spawnPoint)
	{
		for (int i = 0; i < quest.activeQuestBoxesList.Count; i++)
		{
			// Only the first box on the point is removed; the loop breaks because the list has
			// just been modified.
			if (quest.activeQuestBoxesList[i].spawnedPoint == spawnPoint)
			{
				quest.activeSpawnPointsInUseList.Remove(quest.activeQuestBoxesList[i].spawnedPoint);
				
				PM.deSpawn("QuestBoxes", quest.activeQuestBoxesList[i].gameObject);
				quest.activeQuestBoxesList[i].reset();
				quest.activeQuestBoxesList.Remove(quest.activeQuestBoxesList[i]);
				
				break;
			}
		}
	}
	
	
	
	
	public void createAndPlaceQuests()
	{
		for (int i = 0; i < questsList.Length; i++)
		{
			questsList[i].setUp();
			
			// Random.Range with integers excludes the upper bound, and removing each pick prevents
			// choosing a point twice; setSpawnPoints afterwards restores the full list.
			for (int j = 0; j < questsList[i].numberOfQuestBoxesToUse; j++)
			{
				int spawnPointIndex = Random.Range(0, questsList[i].spawnPointsList.Count);
				Transform spawnPoint = questsList[i].spawnPointsList[spawnPointIndex];
				
				questsList[i].activeSpawnPointsList.Add(spawnPoint);
				questsList[i].spawnPointsList.Remove(spawnPoint);
			}
			
			questsList[i].setSpawnPoints();
		}
		
		setActiveAllQuestBoxes(false);
		
		log("Created and placed quests.");
	}
	


	// Processing
	public void detected(QuestBox questBox)
	{
		// Ignored while a quest runs and during the five-second wind-down, since isQuestActive
		// stays true until fullQuestEnd.
		if (isActive && !isQuestActive)
		{
			questBox.isUsed = true;
		
			for (int i = 0; i < questsList.Length; i++)
			{
				if (questBox.questType == questsList[i].questType)
				{
					questsList[i].setSpawnPointQuestTaken(questBox.spawnedPoint);
					// Removing the box from the quest's list means later show, hide and
					// distance-despawn passes no longer touch it.
					questsList[i].activeQuestBoxesList.Remove(questBox);
					
					setCurrentQuest(questsList[i], questBox);
							
					break;
				}
			}
		}
	}
	
	
	public void setCurrentQuest(Quest quest, QuestBox questBox)
	{
		previoisQuest = currentQuest;
		currentQuest = quest;
		setActiveAllQuestBoxes(false);
		
		// Star quest
		startQuest(questBox);
	}
	
	
	public void startQuest(QuestBox questBox)
	{
		currentQuest.gameObject.SetActive(true);
		currentQuest.startQuest(questBox);
		
		isQuestActive = true;
		
		// If gift quest box has taken , turn isGiftQuestActive to false
		if (questBox.spawnedPoint == questBoxGiftPosition)
		{
			isGiftQuestActive = false;
		}
		
		// Fire quest started event
		if (onQuestStarted != null)
        {
            onQuestStarted(currentQuest);
        }
	}
	
	
	public void completeQuest(bool success)
	{
		// Only the quest object is hidden here; isQuestActive stays true until fullQuestEnd, so no
		// boxes are placed or taken in the meantime.
		currentQuest.gameObject.SetActive(false);
		
		timerFullQuestEnd = timer + 5;
		isFullQuestEnd = true;
		
		// Quest subclasses fill these fields in setUpQuestCompletionData before calling this, so
		// the payout reflects the finished quest.
		DataCenter.Instance.gameData.totalMoney += currentQuest.questCompletionMoney;
		DataCenter.Instance.gameData.totalScore += currentQuest.questCompletionScore;
		
		// Fire quest ended event
		if (onQuestCompleted != null)
        {
            onQuestCompleted(currentQuest);
        }
		
		log("Quest termination started.");
	}
	
	private void fullQuestEnd()
	{
		isFullQuestEnd = false;
		
		// Boxes already used stay hidden, because Quest.setActiveQuestBoxes skips them.
		setActiveAllQuestBoxes(true);
		
		isQuestActive = false;
		currentQuest = null;
		
		log("Quest fully terminated.");
	}
	
	public void setActiveAllQuestBoxes(bool active)
	{
		for (int i = 0; i < questsList.Length; i++)
		{
			questsList[i].setActiveQuestBoxes(active);
		}
		
		if (active) log("Showing all quest boxes"); 
		else log ("Hiding all quest boxes");
	}
	
	
	
	public void startGiftQuest()
	{
		for (int i = 0; i < questsList.Length; i++)
		{
			if (questsList[i].questType == QuestData.Quests.CHEST)
			{
				// Chosen among the active points of the first chest quest in the list.
				int spawnPointIndex = Random.Range(0, questsList[i].activeSpawnPointsList.Count);
				questBoxGiftPosition = questsList[i].activeSpawnPointsList[spawnPointIndex];
				isGiftQuestActive = true;
				break;
			}
		}
	}
	
	
	
	public Quest getQuest(QuestData.Quests type)
	{
		Quest quest = null;
		
		// Returns the first quest of the type, logging and returning null when none matches.
		for (int i = 0; i < questsList.Length; i++)
		{
			if (questsList[i].questType == type)
			{
				quest = questsList[i];
				break;
			}
		}
		
		if (quest == null)
		{
			log("NULL quest: " + type.ToString() + ". Please set quest");
		}
		
		return quest;
	}
	
	
	
	
	// Reset
	public override void reset ()
	{
		base.reset ();
		
		for (int i = 0; i < questsList.Length; i++)
		{
			questsList[i].reset();
			questsList[i].gameObject.SetActive(false);
		}
		
		// Returns every pooled box after each quest has reset its own references.
		PM.deSpawnAll("QuestBoxes");
		
		timer = 0.0f;
		timerFullQuestEnd = 0.0f;
		questBoxGiftPosition = null;
		isQuestActive = false;
		isFullQuestEnd = false;
		isGiftQuestActive = false;
	}
	
	
	
	
	private void log(string info)
	{
		logs(info);
	}
}
