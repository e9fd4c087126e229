using UnityEngine;
using System.Collections.Generic;

public class StoreData : DataObjectDictionaryEnum {

	// Prefix is for every key. Don't mix keys with other objects (keys)
	public const string keySuffix = "_" + "StoreData";

	/// <summary>
	/// Keys are Classic enum names; values are true once that item is owned. Renaming an enum
	/// member orphans its saved entry.
	/// </summary>
	public Dictionary<string,bool> storeItemsClassicList;// Classic access to buy stuff
	public const string KEY_LIST_STORE_ITEMS_CLASSIC = "KeyStoreItemsClassic" + keySuffix;

	public Dictionary<string,bool> storeItemsInAppPurchaseList; // IAP access to buy stuff
	public const string KEY_LIST_STORE_ITEMS_IN_APP_PURCHASE = "KeyStoreItemsInAppPurchase" + keySuffix;
		
	public enum Classic{
		NONE,
		CRASH_ALLOWANCE,
		OPEN_QUESTS_80,
		OPEN_ALL_THOG_LIFE,
		OPEN_TAXI_MODE, // Unlock taxi mode
		OPEN_OBSTACLE_MODE // Unlock driving with obstacles
	}

	public enum InAppPurchase{
		NONE,
		VC_100000,
		VC_500000,
		VC_1000000
	}

	protected override void loadData(){
		// Every enum name gets an entry defaulting to false, so a lookup for any Classic or
		// InAppPurchase value finds a key.
		loadDictionaryEnum<string,bool>(KEY_LIST_STORE_ITEMS_CLASSIC,ref storeItemsClassicList,false,System.Enum.GetNames(typeof(StoreData.Classic)));
		loadDictionaryEnum<string,bool>(KEY_LIST_STORE_ITEMS_IN_APP_PURCHASE,ref storeItemsInAppPurchaseList,false,System.Enum.GetNames(typeof(StoreData.InAppPurchase)));
	}

	protected override void saveData(){
		// Both dictionaries are written whole under their fixed keys; the keySuffix suffix keeps
		// them apart from other data objects' keys.
		DB.saveDataDictionary<string,bool>(KEY_LIST_STORE_ITEMS_CLASSIC,storeItemsClassicList);
		DB.saveDataDictionary<string,bool>(KEY_LIST_STORE_ITEMS_IN_APP_PURCHASE,storeItemsInAppPurchaseList);
	}

	public bool getStoreItemClassic(Classic classic){
		return getData<string,bool> (storeItemsClassicList, classic.ToString (), false);
	}

	public bool getStoreItemInAppPuchase(InAppPurchase iap){
		return getData<string,bool> (storeItemsInAppPurchaseList, iap.ToString (), false);
	}

	/// <summary>
	/// saveDatabaseNow false only changes memory; the flag reaches disk on the next save of this
	/// object or DataCenter.save.
	/// </summary>
	public void setStoreItemClassic(Classic classic,bool purchased,bool saveDatabaseNow){
		setData<string,bool> (ref storeItemsClassicList, classic.ToString (),purchased, saveDatabaseNow);
	}

	public void setStoreItemInAppPurchase(InAppPurchase iap,bool purchased,bool saveDatabaseNow){
		setData<string,bool> (ref storeItemsInAppPurchaseList, iap.ToString (),purchased, saveDatabaseNow);
	}
}
