/*
 * Base for the quest panels: every hook is an empty virtual, so a subclass overrides only the
 * steps its panel needs and the rest do nothing.
 */
using UnityEngine;

public class UI_QuestInfo : MonoBehaviour {

	public bool isActive;
	public UI_GamePlay_QuestInfo uiGamePlayQuestInfo;
	
	public Quest quest;
	public QuestData.Quests questType;
	
	#region Abstract Method
	
	public virtual void setUpInitial (){}
	public virtual void setUpBeforeRun (){}
	public virtual void updateQuestInfo (){}
	
	public virtual void animateStart (){}
	public virtual void animateEnd(){}
	public virtual void onAnimationComplete(){}

	public virtual void start (){}
	public virtual void stop (){}
	
	public virtual void reset (){}
	
	#endregion
}
