/*
 * Shows one quest panel at a time in response to QuestManager's quest start and completion events.
 * setUp links every panel in questInfoList back to this part and hides them all. questStarted
 * hides any current panel, then shows and starts the panel whose questType matches the quest, and
 * updateUI refreshes only that current panel. questCompleted tells the panel to stop. The panel
 * later calls questAndAnimationFullyEnded, which hides it and can open questEndBox with the
 * quest's reward.
 */
using UnityEngine;

public class UI_GamePlay_QuestInfo : UI_GamePlayPart {
	
	public UI_QuestEndBox questEndBox;
	public UI_QuestInfo[] questInfoList;
	public UI_QuestInfo currentQuestInfo;
	
	#region MonoBehaviour

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the static events from reaching this
	/// part while it is disabled.
	/// </summary>
	void OnEnable(){
		QuestManager.onQuestStarted += questStarted;
		QuestManager.onQuestCompleted += questCompleted;
	}

	void OnDisable(){
		QuestManager.onQuestStarted -= questStarted;
		QuestManager.onQuestCompleted -= questCompleted;
	}
	#endregion
	
	#region UI_GamePlayPart

	public override void setUp (){
		base.setUp ();
		uiGamePlayPartType = UI_GamePlays.Part.QUEST_INFO;
		
		for (int i = 0;  i < questInfoList.Length; i ++){
			questInfoList[i].isActive = false;
			questInfoList[i].uiGamePlayQuestInfo = this;
			questInfoList[i].setUpInitial();
		}	
		
		setActiveQuestInfoAll(false);
	}
	
	public override void updateUI (){
		if (currentQuestInfo != null){
			currentQuestInfo.updateQuestInfo();
		}
	}
	
	#endregion
	
	public void questStarted (Quest quest){
		// A quest started while another panel is still current snaps that panel back and hides it
		// without its slide-out animation.
		if (currentQuestInfo != null){
			currentQuestInfo.reset();
			setActiveQuestInfo(currentQuestInfo, false);
		}

		UI_QuestInfo questInfo = getQuestInfo(quest);
		setActiveQuestInfo(questInfo ,true);
		currentQuestInfo = questInfo;
 		// The quest is assigned before setUpBeforeRun and start because panels read its fields,
 		// such as questCompletionMoney, while updating.
 		currentQuestInfo.quest = quest;
		currentQuestInfo.setUpBeforeRun();
		currentQuestInfo.start();
		
		log ("Showing quest info: " +currentQuestInfo.questType.ToString());
	}
	
	public void questCompleted (Quest quest){
		// A quest that completes as it starts (car key, chest) leaves its panel current after it
		// has ended; that panel is not stopped again.
		if (currentQuestInfo != null && currentQuestInfo.isActive){
			currentQuestInfo.stop();
			currentQuestInfo.isActive = false;
			
			log ("Hiding quest info: " +currentQuestInfo.questType.ToString());
		}
		
		// Clearing the reference stops updateUI from refreshing a panel that is animating out.
		currentQuestInfo = null;
	}
	
	private void setActiveQuestInfo (UI_QuestInfo questInfo, bool active){
		questInfo.isActive = active;
		NGUITools.SetActive(questInfo.gameObject, active);
	}
	
	private void setActiveQuestInfoAll (bool active){
		for (int i = 0; i < questInfoList.Length; i ++){
			setActiveQuestInfo(questInfoList[i], active);
		}
	}
	
	private void showQuestEndBox (UI_QuestInfo questInfo){
		NGUITools.SetActive(questEndBox.gameObject, true);
		questEndBox.moneyEarned = questInfo.quest.questCompletionMoney;
		questEndBox.start();
		
		log("Showing quest ended info");
	}
	
	#region Call Backs
	
	/// <summary>
	/// Called by a panel once its slide-out tween finishes. Air, Ambulance and Drift panels pass
	/// true; CarKey and Chest panels pass false.
	/// </summary>
	public void questAndAnimationFullyEnded (UI_QuestInfo questInfo, bool showQuestEndBoxAtTheEnd){
		setActiveQuestInfo(questInfo, false);
		
		if (showQuestEndBoxAtTheEnd){
			showQuestEndBox(questInfo);
		}
	}
	
	public void questEndBoxAnimationCompleted (){
		log ("Quest info animation fully ended");
		
	}
	
	#endregion
	
	#region UI_QuestInfo
	
	/// <summary>
	/// Linear search that returns the first panel with a matching questType, or logs and returns
	/// null when none is listed.
	/// </summary>
	private UI_QuestInfo getQuestInfo (Quest quest){
		UI_QuestInfo questInfo = null;
		
		for (int i = 0; i < questInfoList.Length; i ++){
			if (questInfoList[i].questType == quest.questType){
				questInfo = questInfoList[i];
				break;
			}
		}
		
		if (questInfo == null){
			log ("Cannot find quest info: " +quest.questType.ToString() +". Please check if you added to list of UI_GamePlay_QuestInfo");
		}
		
		return questInfo;
	}
	#endregion
	
	#region Abstract Method
	
	public override void reset(){
		base.reset();
		setActiveQuestInfoAll(false);
	}
	

	#endregion

	public void log (string info){
		MasterDebug.log("UI_GamePlay_QuestInfo: "+info);
	}
}
