/// <summary>
/// The TAXI play button is unlocked when isBought is true.
/// </summary>
public class StoreItem_OpenTaxiMode : StoreItem_Classic 
{
	public override void buySuccessful ()
	{
		// Check to unlock
		setUpFunctionality ();
	}

	public override void setUpFunctionality ()
	{
		// Condition is that to unlock "Taxi" mode
		// Player can purchase this functionality
		UI_MainManager.Instance.uiButtonManager.setBtnPlayLockCondition (GamePlayModes.Mode.TAXI, !isBought);
	}
}
