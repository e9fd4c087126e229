/*
 * Completes successfully right after starting; the payout is a random 100 to 299 money, since the
 * integer range excludes its upper bound.
 */
using UnityEngine;

public class QuestChest : Quest
{
	
	
	// Setting up
	private void Awake()
	{
		questType = QuestData.Quests.CHEST;
	}

	
	public override void startQuest(QuestBox questBox)
	{
		base.startQuest(questBox);
		
		completeQuest(true);
	}
	
	public override void setUpQuestCompletionData(bool success)
	{
		questCompletionMoney = UnityEngine.Random.Range(100,300);
	}
	
	public override void completeQuest(bool success)
	{
		if (isQuestActive)
		{
			base.completeQuest(success);
		}
	}
}
