/*
 * Adds valueInt to the saved total money when a purchase succeeds.
 */
using UnityEngine;

public class StoreItem_VirtualCurrency : StoreItem_InAppPurchase
{
	public override void buySuccessful ()
	{
		DataCenter.Instance.gameData.totalMoney += valueInt;
	}

	public override void setUpFunctionality ()
	{
	}
}
