using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This class centralizes all "Data Objects" inside like "AppData", "GameData", "SettingsData" etc.
/// 
/// Collect all "Data Objects" and control them.
/// Define persistant values like "size of game objects" outside of the databases.
/// Centralize and access all data objects from this DataCetner class by "DataCenter.Instance.gameData.money = ...";
/// DataObject of ME is: GameData class for instance which inherited from DataObject & or others
/// </summary>

public class DataCenter : Manager {

	/// <summary>
	/// Only direct children of this object that carry a DataObject are collected, in child order.
	/// </summary>
	public GameObject dataObjectsParent;
	public int dataObjectCount;
	public List<DataObject> dataObjectsList;


	// +++++++++++++++++ All Data Objects +++++++++++++++++
	public GameDataObject gameData;
	public PromoData promoData;
	public RewardData rewardData;
	public StoreData storeData;
	public AppAnalyticsData appAnalyticsData;
	public SocialData socialData;
	public AdvertisementData advertisementData;
	public SettingsData settingData;
	public CarData carData;
	public PlayerData playerData;
	public QuestData questData;
	// +++++++++++++++++ All Data Objects +++++++++++++++++

	#region Singleton
	private static DataCenter mInstance = null;

	public static bool isActive{
		get{
			return mInstance != null;
		}
	}

	/// <summary>
	/// Finds an existing DataCenter first; only if none exists is a new persistent one created.
	/// That one has no dataObjectsParent, so setUp would fail on it.
	/// </summary>
	public static DataCenter Instance{
		get{
			if (mInstance == null){
				mInstance = GameObject.FindObjectOfType(typeof(DataCenter)) as DataCenter;

				if (mInstance == null){
					var obj  = new GameObject("DataCenter");
					DontDestroyOnLoad(obj);

					mInstance = obj.AddComponent<DataCenter>();
				}
			}
			return mInstance;
		}
	}
	#endregion

	/// <summary>
	/// Keeps the first instance across scene loads and destroys later copies, so duplicates in
	/// other scenes never run setUp.
	/// </summary>
	private void Awake(){
		if (mInstance == null || mInstance == this){
			mInstance = this;
			DontDestroyOnLoad(this.gameObject);
		}else{
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Collecting must come before load, since load walks dataObjectsList and would find it null
	/// otherwise.
	/// </summary>
	public void setUp(){
		fetchDataObjects ();
		load ();	
	}


	//Collect all data objects
	private void fetchDataObjects(){
		dataObjectsList = new List<DataObject>();	

		for (int i = 0; i < dataObjectsParent.transform.childCount; i++) {
			if (dataObjectsParent.transform.GetChild (i).GetComponent<DataObject> () != null) {
				DataObject dataObj = dataObjectsParent.transform.GetChild (i).GetComponent<DataObject> ();
				// Each object is initialised as it is collected, before any load call reaches it.
				dataObj.setUpInitialsAwake ();
				dataObjectsList.Add (dataObj);
			}
		}

		dataObjectCount = dataObjectsList.Count;
	}

	public void load(){
		log ("______________________Starting to load all data object...");

		for (int i = 0; i < dataObjectsList.Count; i++) {
			dataObjectsList [i].load ();
		}

		log ("______________________Loded all data objects.");
	}

	public void save(){
		log ("______________________Starting to save all data object...");

		for (int i = 0; i < dataObjectsList.Count; i++) {
			dataObjectsList [i].save ();
		}

		log ("______________________Saved all data objects.");
	}

	public void resetForNewGame(){
		for (int i = 0; i < dataObjectsList.Count; i++) {
			dataObjectsList [i].resetForNewGame ();
		}

		log ("Reset data for new game.");
	}

	/// <summary>
	/// With loadAfter, each object reloads from an empty store, so it gets its defaults.
	/// </summary>
	public void deleteDatabase(bool loadAfter){
		DB.deleteDatabase ();

		if (!loadAfter) {
			log ("Deleted database.");
			return;
		}

		load ();
		log ("Deleted database and loaded again.");
	}

	// Save the stuffs on the way out
	private void OnApplicationQuit(){
		save ();
	}

	// Debug log
	private void log(string info){
		if (isLog) {
			MasterDebug.log ("DataCenter: " + info,true);
		}
	}
}
