using UnityEngine;

public class Reward : ManagerItem {

	// Give a name to reward.
	// For example: RewardType.CAR_DISTANCE
	public RewardData.Reward reward;
	public ItemUse.Use use;


	// Is won this reward?  Normally this is true after run time check.
	// For instance: we checked and found out player traveled 100000000 km. These numbers match needs and won it.
	public bool isWon;

	// Is used this reward. Once used can'be be used again and won. 
	// Following a comrehensible pattern. SINGLE USE REWARD (ONE TIME USE)
	public bool isUsed;


	// Because this is key colum to calcualte rewards & API, we save it here.
	// Upgrable rewards are: CAR_DISTANCE, MONEY, for instance
	// Single use rewards are: FACEBOOK_LIKE, ALL_CARS, for instance
	public int rewardMultiplier=1;

	/// <summary>
	/// For MULTI_USE this is multiplier * amplifier; SINGLE_USE keeps 0.
	/// </summary>
	public int rewardTargetIncrease; 
	public int rewardOldTarget; // New target replace with old target (For Progress bar)
	public int rewardTarget; // The real target 
	public int rewardTargetBase; // What should we multiply multiplier?

	public int rewardMoneyBase;  // What should we multiply multiplier to get amount?
	public int rewardMoney; // Currecy

	public string rewardString; // year money item for instance

	public string headline; // Describtion
	public string describtion; // Describtion
	public string valueDescription; // Example: 100/1000 cars bought...

	public int amplifier = 1;
	public int divisable = 10;

	public float pBarValue;


	/// <summary>
	/// Set up the reward from saved data. This function is called by RewardManager before setUpInitials().
	/// </summary>
	public void setUpFromDatabase(){
	
		// A used single-use reward counts as won on load, so it never pays again.
		isUsed = DataCenter.Instance.rewardData.getRewardCondition (reward);
		rewardMultiplier = DataCenter.Instance.rewardData.getRewardMultiplier (reward);
		rewardTarget = DataCenter.Instance.rewardData.getRewardNewTarget (reward);
		rewardOldTarget = DataCenter.Instance.rewardData.getRewardOldTarget (reward);

		if (isUsed) {
			isWon = true;
		}
	}

	/// <summary>
	/// Calculates the reward's target and money.
	/// </summary>
	public virtual void setUpInitials(){
		calculate (false);
	}


	/// <summary>
	/// Saves the state whether or not the reward was won, because the multiplier and target may
	/// change during checkContinue.
	/// </summary>
	public void check(){

		// Is it used before ?
		// This only computes single use rewards. Won't be calculated for multiple use rewards. Rewards like timeUsingApp belong here. "Comphresive" has single used rewards
		if (use == ItemUse.Use.SINGLE_USE) {
			if (!isUsed) {
				// So far so good
				checkContinue ();
			} else {
				log ("This reward is used already. SINGLE USE");
			}
		} else if (use == ItemUse.Use.MULTI_USE) {
			// Fine, this is multi so run clean.
			checkContinue ();
		}


		if (!isWon) {
			log ("Cannot win yet");
		}

		// -----------------------------------------------------
		checkCompleted ();
		// -----------------------------------------------------
	}

	// This time on we want to check other stuffs
	// We already know what is happening... We are gonna save datas
	private void checkCompleted(){
		DataCenter.Instance.rewardData.setRewardMultiplier (reward, rewardMultiplier, false);
		DataCenter.Instance.rewardData.setRewardCondition (reward, isUsed, false);
		DataCenter.Instance.rewardData.setRewardNewTarget (reward, rewardTarget, false);

		// In case of multi use, reset so user can earn again and again in every TARGET multiply
		if (use == ItemUse.Use.MULTI_USE)
			isWon = false;


		refreshData (false);
	}
		
	// If player has done the reward, give it.
	protected void win(){
		// Give the reward (Money 5$, Car, VP, ChangeTheme, AddGlidingShoes).
		// Note: Adding money, credit to database is managed here (to avoid double add if process called more than once)
		giveReward ();
		int moneyWon = rewardMoney;

		if (use == ItemUse.Use.SINGLE_USE) {
			// Mark it "done". It won't be done again later, because we completed & won
			isUsed = true;
			log ("Sinlge earn reward used now.");
		} else if (use == ItemUse.Use.MULTI_USE) {
			// We won! Create new reward goal (X2 X3 X20 Hardest)
			rewardMultiplier ++;
			// Must follow the increment: target and money are recomputed from the new multiplier.
			calculate (true);

			log ("Multi earn reward is earned.");
		}

		// Reward done. We can save it and use it for later.
		isWon = true;

		// Show a win window
		UI_MainManager.Instance.uiNotificationManager.showNotificationGeneral("You won a reward!  " + StringFormatter.getMoneyAsDollars(moneyWon),"( Reward: " + headline + " ) ", 0.3f, 8);
	}

	/// <summary>
	/// Order matters: the old target is saved before calculateTarget overwrites rewardTarget.
	/// </summary>
	public void calculate(bool win){
		
		if (win)
			calculateOldTarget (win);

		// Calculate the target  
		calculateTargetIncrease (win);

		// First time & not win? Let item name created, do it. Do for every time other
		if (!DataCenter.Instance.rewardData.isRewardsFirstTimeCalculated || win)
			calculateTarget (win);

		calculateReward (win);

		refreshData (win);
	}

	// What number should we increase the target?
	protected virtual void calculateTargetIncrease(bool win){
		
		if (use == ItemUse.Use.MULTI_USE) {
			rewardTargetIncrease = rewardMultiplier * amplifier;
		}else{
			rewardTargetIncrease = 0;
			amplifier = 1;
		}
	}

	protected virtual void calculateOldTarget(bool win){
		// Save the old for Progress Bar view
		rewardOldTarget = rewardTarget;
		DataCenter.Instance.rewardData.setRewardOldTarget (reward, rewardOldTarget,false);
	}

	protected virtual void calculateTarget(bool win){
		// Calculate the target  
		// FORMULA is: "target = multiplier(X) * targetBase + targetIncrease"
		rewardTarget = (rewardMultiplier * rewardTargetBase) + rewardTargetIncrease;
	}

	protected virtual void calculateReward(bool win){
		// Example: multiplier 3, money base 500 gives 1500.
		rewardMoney = rewardMultiplier * rewardMoneyBase;
	}

	public float getProgressBarValue(){
		return pBarValue;
	}

	protected virtual void checkContinue(){
	}

	protected virtual void giveReward(){
		// Give the reward
	}

	/// <summary>
	/// Calculates the value description. Example: currentCarCount / allCars
	/// </summary>
	protected virtual void refreshData(bool win){
		// Save the value description for REWARD ITEM SOLUTION
	}

	/// <summary>
	/// Function used by developer. Removes the reward from database (For Testing), removes the reward from the reward manager
	/// Removed from manager -> Added again to manager, recalculated and everythign works like first time used 
	/// </summary>
	public virtual void reset(){
		
	}

	public void log(string info){
		MasterDebug.log ("Reward_" + reward.ToString () + ": " + info);
	}
}
