/*
 * Reward driven by one universal analytics counter. checkContinue wins once the counter reaches
 * rewardTarget, and giveReward adds rewardMoney to the game's total money.
 */
using UnityEngine;

public class Reward_AppAnalytics_Universal : Reward {

	// Which counter we gonna use for the reward?
	public AppAnalyticsData.CountsUniversal countUniversal;

	protected override void checkContinue(){

		if (DataCenter.Instance.appAnalyticsData.getCountUniversal (countUniversal) >= rewardTarget) {
			win ();
		}

	}

	protected override void giveReward(){
		DataCenter.Instance.gameData.totalMoney += rewardMoney;
	}

	protected override void calculateTarget(bool win){
		// The target is the counter's next nearest number divisible by divisable plus
		// rewardTargetIncrease. Each multi-use win raises the multiplier, which raises that
		// increase, so the goal grows.
		rewardTarget = Numbers.getNextNearestNumberDivisable(DataCenter.Instance.appAnalyticsData.getCountUniversal (countUniversal),divisable) + rewardTargetIncrease;
	}

	protected override void refreshData(bool win){
		valueDescription = RewardHelper.getValueDescription (DataCenter.Instance.appAnalyticsData.getCountUniversal (countUniversal), rewardTarget);
		pBarValue = Numbers.getProgressBarValue (DataCenter.Instance.appAnalyticsData.getCountUniversal (countUniversal), rewardOldTarget, rewardTarget);
	}
}
