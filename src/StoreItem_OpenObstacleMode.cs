using UnityEngine;

/// <summary>
/// isBought must already be true here, or the OBSTACLE button stays locked.
/// </summary>
public class StoreItem_OpenObstacleMode : StoreItem_Classic 
{
	public override void buySuccessful ()
	{
		// Buy functionality
		setUpFunctionality ();
	}

	public override void setUpFunctionality ()
	{
		// Condition is that to unlock "Obstacle" mode
		// Player can purchase this functionality
		UI_MainManager.Instance.uiButtonManager.setBtnPlayLockCondition (GamePlayModes.Mode.OBSTACLE, !isBought);
	}
}
