using UnityEngine;
using System.Collections.Generic;

public class RewardManager : GameManager {
	
	// Which rewards are in the reward list prefab? (Developer declares them in the prefab). 
	public GameObject rewardsUsedParent;

	// Reward List
	public List<Reward> rewardsList;


	/****************************************** EVENT ******************************************/
	// Create event handler
	public delegate void RewardManagerEventHandlerOnRewardsChecked();

	// Declare event
	public static event RewardManagerEventHandlerOnRewardsChecked onRewardsChecked;
	/****************************************** EVENT ******************************************/

	#region Event Handling
	void OnEnable(){
		// Rewards are rechecked whenever a menu opens; the handler filters for HOME and REWARDS
		// only.
		UI_Menu.onUIMenuOpened += menuOpened;
	}

	void OnDisable(){
		UI_Menu.onUIMenuOpened -= menuOpened;
	}
	#endregion

	public override void setUpInitials ()
	{
		// We forget which rewards we have for the app. Or we want to add new. Anyway, we can change the list anytime we want.
		setUpRewards ();
	}

	public void menuOpened(UI_Menus.Menu menuType){
		if (menuType == UI_Menus.Menu.REWARDS || menuType == UI_Menus.Menu.HOME) {
			checkRewards (true);
		}
	}

	/// <summary>
	/// Rebuilds the list from the prefab each time, so editing the children changes which rewards
	/// exist.
	/// </summary>
	public void setUpRewards(){
		rewardsList = new List<Reward>();

		for (int i = 0; i < rewardsUsedParent.transform.childCount; i++) {
			if (rewardsUsedParent.transform.GetChild (i).GetComponent<Reward> () != null) {
				Reward reward = rewardsUsedParent.transform.GetChild (i).GetComponent<Reward> ();
				if (reward.isInUse) {
					// Saved state is loaded before setUpInitials, so calculate sees the stored
					// multiplier and target.
					reward.setUpFromDatabase ();
					reward.setUpInitials ();
					rewardsList.Add (reward);
				} else {
					log ("Developer decided not to use this reward: " + reward);
				}
			}
		}

		// Set only after every reward has calculated once; afterwards calculate keeps the saved
		// target unless a win happens.
		DataCenter.Instance.rewardData.isRewardsFirstTimeCalculated = true;
	}

	/// <summary>
	/// includeManualChecks is not read here.
	/// </summary>
	public void checkRewards(bool includeManualChecks){
		log ("Checking rewards...");

		// Check each reward
		for (int i = 0; i < rewardsList.Count; i++) {
			rewardsList [i].check ();
		}

		// Send broadcast
		if (onRewardsChecked != null) {
			onRewardsChecked ();
		}

		// Save the reward data now, so nothing won is lost.
		DataCenter.Instance.rewardData.save();
	}


	/// <summary>
	/// Returns the reward type.
	/// </summary>
	/// <param name="rewardType">Reward type. Example: Reward.RewardType.CAR_DISTANCE</param>
	public Reward getReward(RewardData.Reward rewardType){
		// Returns the first match, or null when the type is not listed or is disabled; callers
		// must check.
		Reward reward = null;

		for (int i = 0; i < rewardsList.Count; i++) {
			if (rewardsList [i].reward == rewardType) {
				reward = rewardsList [i];
				break;
			}
		}

		if (reward == null) {
			log ("NULL reward: " + rewardType.ToString() + ". Please check rewards list, add the reward to list");
		}

		return reward;
	}

	private void log(string info){
		MasterDebug.log ("RewardManager: " + info);
	}
}
