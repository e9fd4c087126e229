/*
 * Store item bought through an app store. It keeps per-store product ids and an integer value,
 * loads its bought state by type from the data center, and lets subclasses override buySuccessful.
 */
using UnityEngine;

public class StoreItem_InAppPurchase : StoreItem
{
	public StoreData.InAppPurchase type;

	public int valueInt;

	public string idAppleAppStore = string.Empty;
	public string idGooglePlayStore = string.Empty;
	public string idWindowsMobileStore = string.Empty;
	
	public override void setUpInitials ()
	{
		isBought = DataCenter.Instance.storeData.getStoreItemInAppPuchase (type);
	}

	public void startBuySequence ()
	{
		if (use == ItemUse.Use.SINGLE_USE) 
		{
			if (!isBought) 
			{
				
			}
		} 
		else if (use == ItemUse.Use.MULTI_USE)
		{

		}
	}

	public virtual void buySuccessful ()
	{
	}
}
