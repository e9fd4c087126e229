/*
 * Completes successfully right after starting, with no rewards because the base leaves completion
 * data empty.
 */
using UnityEngine;

public class QuestCarKey : Quest
{
	
	
	// Setting up
	private void Awake()
	{
		questType = QuestData.Quests.CAR_KEY;
	}

	public override void startQuest(QuestBox questBox)
	{
		base.startQuest(questBox);
		
		completeQuest(true);
	}
	
	public override void completeQuest(bool success)
	{
		if (isQuestActive)
		{
			base.completeQuest(success);
		}
	}

}
