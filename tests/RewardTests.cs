/*
 * Checks the app-open reward across restarts. Each start counts one open, and reaching the target
 * pays and moves the target on by five. The payment grows with the reward's multiplier. State is
 * read through the reward manager and the saved reward data, and the clicks on the rewards menu
 * are counted through its static checked event.
 */
using Xunit;

public class RewardTests : ShopTest {

	/// <summary>
	/// Looked up on every use rather than kept, so after a restart it reads the reward of the new
	/// start.
	/// </summary>
	static Reward AppOpen { get { return Management.Instance.rewardManager.getReward(RewardData.Reward.APP_OPEN); } }

	int checks;

	/// <summary>
	/// Handler for the static rewards-checked event; each raise adds one to checks.
	/// </summary>
	void Checked() { checks++; }

	[Fact]
	public void AppOpenRewardPaysAtItsTargetAndSetsTheNext() {
		Assert.Contains("LabelNotificationHeadline: You won a reward!  $1,000", Show());
		Assert.Equal(1000, Money);
		Assert.Equal(5, AppOpen.rewardTarget);
		// Opens two to four stay under the target of 5, so nothing is paid.
		for (int start = 2; start <= 4; start++) Restart();
		Assert.DoesNotContain("You won a reward", Show());
		Assert.Equal(1000, Money);

		// The fifth open meets the target: $500 is paid and the next target becomes 10.
		Restart();
		Assert.Contains("LabelNotificationHeadline: You won a reward!  $500\nLabelNotificationText: ( Reward: Loyal driver )", Show());
		Assert.Equal(1500, Money);
		Assert.Equal(10, AppOpen.rewardTarget);
		Assert.Equal(10, DataCenter.Instance.rewardData.getRewardNewTarget(RewardData.Reward.APP_OPEN));

		// REWARDS and its button check again, without paying twice.
		RewardManager.onRewardsChecked += Checked;
		// The handler is on a static event, so it is removed in finally; a failed assert would
		// otherwise leave it subscribed.
		try {
			Click("BtnMenu_REWARDS");
			Assert.Equal(1, checks);
			Click("BtnActionGame_REWARDS_CHECK");
			Assert.Equal(2, checks);
		} finally {
			RewardManager.onRewardsChecked -= Checked;
		}
		Assert.Equal(1500, Money);
	}

	[Fact]
	public void TargetsAndProgressFollowTheOpensSingleUsePaysOnceMultiUseAgain() {
		Assert.Equal("1/5", AppOpen.valueDescription);
		// One open of a target of 5 is 1/5 = 0.2, compared to three decimals.
		Assert.Equal(0.2f, AppOpen.getProgressBarValue(), 3);
		for (int start = 2; start <= 5; start++) Restart();
		// Paid $500 (multiplier 1); the next pays $1,000 at 10, and the bar runs from the old target.
		Assert.Equal(2, AppOpen.rewardMultiplier);
		Assert.Equal(1000, AppOpen.rewardMoney);
		Assert.Equal(5, AppOpen.rewardOldTarget);
		Assert.Equal("5/10", AppOpen.valueDescription);
		// The bar runs from the old target: (5 - 5) / (10 - 5) = 0.
		Assert.Equal(0f, AppOpen.getProgressBarValue(), 3);

		for (int start = 6; start <= 8; start++) Restart();
		Assert.Equal("8/10", AppOpen.valueDescription);
		// (8 - 5) / (10 - 5) = 0.6, and no money was paid between targets.
		Assert.Equal(0.6f, AppOpen.getProgressBarValue(), 3);
		Assert.Equal(1500, Money);

		// Opens 9 and 10 meet the target of 10: $1,000 at multiplier 2 brings 1,500 to 2,500, and
		// the next reward is $1,500 at 15.
		for (int start = 9; start <= 10; start++) Restart();
		Assert.Contains("You won a reward!  $1,000\nLabelNotificationText: ( Reward: Loyal driver )", Show());
		Assert.Equal(2500, Money);
		Assert.Equal(15, AppOpen.rewardTarget);
		Assert.Equal(1500, AppOpen.rewardMoney);
		Assert.True(DataCenter.Instance.rewardData.getRewardCondition(RewardData.Reward.WELCOME));
		Assert.False(DataCenter.Instance.rewardData.getRewardCondition(RewardData.Reward.APP_OPEN));
	}
}
