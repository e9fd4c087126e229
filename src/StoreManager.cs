using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Collects store items from the children of their parent objects and applies the ones already
/// bought.
/// </summary>
public class StoreManager : GameManager 
{
	// Parent container, store items are grouped under
	// This is the same method to setup manager item list for quest manager
	public GameObject storeItemClassicUsedListParent;
	public GameObject storeItemInAppPurchaseUsedListParent;

	// Store item lists
	public List<StoreItem_Classic> storeItemClassicList;
	public List<StoreItem_InAppPurchase> storeItemInAppPurchaseList;
	
	public override void setUpInitials ()
	{
		setUpStoreItemsClassic ();
		setUpStoreItemsInAppPurchase ();
	}

	// List of store items
	public void setUpStoreItemsClassic()
	{
		storeItemClassicList = new List<StoreItem_Classic> ();

		for (int i = 0; i < storeItemClassicUsedListParent.transform.childCount; i++) 
		{
			if (storeItemClassicUsedListParent.transform.GetChild(i).GetComponent<StoreItem_Classic>() != null)
			{
				StoreItem_Classic storeItem = storeItemClassicUsedListParent.transform.GetChild(i).GetComponent<StoreItem_Classic>();
				// Items switched off through isInUse are left out, so lookups for their type
				// return null.
				if (storeItem.isInUse)
				{
					// Setup initial values
					storeItem.setUpInitials ();
					
					// Add the item to store item list
					storeItemClassicList.Add (storeItem);
					
					// If item is bought m add setup important functionalities
					if (storeItem.isBought)
					{
						// Bought items apply their effect right after their state is loaded.
						storeItem.setUpFunctionality ();
					}
				}
				else
				{
					log("Developer deciced this store item is not in use: "+storeItem);
				}
			}
		}
	}

	// List of store items
	public void setUpStoreItemsInAppPurchase ()
	{
		storeItemInAppPurchaseList = new List<StoreItem_InAppPurchase> ();
		
		for (int i = 0; i < storeItemInAppPurchaseUsedListParent.transform.childCount; i++) 
		{
			if (storeItemInAppPurchaseUsedListParent.transform.GetChild(i).GetComponent<StoreItem_InAppPurchase>() != null)
			{
				StoreItem_InAppPurchase storeItem = storeItemInAppPurchaseUsedListParent.transform.GetChild(i).GetComponent<StoreItem_InAppPurchase>();
				if (storeItem.isInUse)
				{
					// Setup initial values
					storeItem.setUpInitials ();
					
					// Add the item to store item list
					storeItemInAppPurchaseList.Add (storeItem);
					
					// If item is bought m add setup important functionalities
					if (storeItem.isBought)
					{
						storeItem.setUpFunctionality ();
					}
				}
				else
				{
					log("Developer deciced this store item is not in use: "+storeItem);
				}
			}
		}
	}
	
	/// <summary>
	/// Applies the effects of bought items again. It is needed after the quest or UI state is
	/// rebuilt, because setUpFunctionality writes into other managers.
	/// </summary>
	public void setUpStoreItemFunctionalites()
	{
		// Setup inital values of all items
		// ex: money, time, etc.
		for (int i = 0; i < storeItemClassicList.Count; i++) 
		{
			if (storeItemClassicList[i].isBought){
				storeItemClassicList[i].setUpFunctionality();
			}
		}

		// Setup inital values of all items
		// ex: money, time, etc.
		for (int i = 0; i < storeItemInAppPurchaseList.Count; i++) 
		{
			if (storeItemInAppPurchaseList[i].isBought){
				storeItemInAppPurchaseList[i].setUpFunctionality();
			}
		}
	}

	// Get store item, given its type
	public StoreItem getStoreItemClassic (StoreData.Classic type)
	{
		// Only the first item of a matching type is returned, so types should be unique among the
		// children.
		StoreItem_Classic storeItem = null;
		for (int i = 0; i < storeItemClassicList.Count; i++) 
		{
			if (storeItemClassicList[i].type == type)
			{
				storeItem = storeItemClassicList[i];
				break;
			}
		}
		
		// Null is returned when no item matches, so callers must check for it.
		if (storeItem == null)
		{
			log ("NULL storeItem: "+type+". Please check store item list, add the store item to list");
		}
		
		return storeItem;
	}

	// Get store item, given its type
	public StoreItem_InAppPurchase getStoreItemInAppPurchase (StoreData.InAppPurchase type)
	{
		StoreItem_InAppPurchase storeItem = null;
		for (int i = 0; i < storeItemInAppPurchaseList.Count; i++) 
		{
			if (storeItemInAppPurchaseList[i].type == type)
			{
				storeItem = storeItemInAppPurchaseList[i];
				break;
			}
		}
		
		if (storeItem == null)
		{
			log ("NULL storeItem: "+type+". Please check store item list, add the store item to list");
		}
		
		return storeItem;
	}
	
	// Console logging method
	// Stands for unique script identification in console
	void log (string info)
	{
		MasterDebug.log ("StoreManager: "+info);
	}
}
