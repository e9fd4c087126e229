using UnityEngine;

/// <summary>
/// Writes quest box percentages straight onto the quest objects, because they are not kept in saved
/// game data.
/// </summary>
public class StoreItem_OpelAll80Quests : StoreItem_Classic {

	public override void buySuccessful ()
	{
		setUpFunctionality ();
	}
	
	public override void setUpFunctionality ()
	{
		// Since donation list is stored slt stored on prefab list
		// as quest boxes, is is not with game data in data center , and cannot be overite
		// thus overide true check box
		for (int i = 0; i < Management.Instance.questManager.questsList.Length; i++)
		{
			if (Management.Instance.questManager.questsList[i].questType != QuestData.Quests.THUG_LIFE)
			{
				if (Management.Instance.questManager.questsList[i].questType != QuestData.Quests.CHEST)
				{
					// Every quest except THUG_LIFE and CHEST is set to 90, whatever its value was
					// before.
					Management.Instance.questManager.questsList[i].questBoxPercentage = 90;
				}
			}

			if (Management.Instance.questManager.questsList[i].questType == QuestData.Quests.THUG_LIFE)
			{
				// THUG_LIFE is only raised to 80, so a higher value is kept.
				if (Management.Instance.questManager.questsList[i].questBoxPercentage < 80)
				{
					Management.Instance.questManager.questsList[i].questBoxPercentage = 80;
				}
			}
		}
	}
}
