using UnityEngine;

/// <summary>
/// Sets the THUG_LIFE quest box to 99 after purchase and again on every load.
/// </summary>
public class StoreItem_OpenAllThogLife : StoreItem_Classic 
{	
	public override void buySuccessful ()
	{
		setUpFunctionality ();
	}
	
	public override void setUpFunctionality ()
	{
		// Since donation list is stored slt stored on prefab list
		// as quest boxes, is is not with game data in data center , and cannot be overite
		// thus overide true check box
		Management.Instance.questManager.getQuest (QuestData.Quests.THUG_LIFE).questBoxPercentage = 99;
	}
}
