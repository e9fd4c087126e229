using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds every game manager (each on a child object of this one) and drives them: setUp runs
/// setUpInitials of all of them once, a run starts and pauses the play managers it needs, and
/// stopManagers resets the started ones and the play-mode manager after the run.
/// </summary>
public class Management : Manager {

	public GameStartManager gameStartManager;
	public GamePlayModeManager gamePlayModeManager;
	public GarageManager garageManager;
	public PurchaseManager purchaseManager;
	public StoreManager storeManager;
	public RewardManager rewardManager;
	public PromoManager promoManager;
	public MapGpsManager mapGpsManager;
	public ThemeManager themeManager;

	public CameraManager cameraManager;
	public VehicleManager vehicleManager;
	public VehicleInput vehicleInput;
	public VehicleSteerWheelInput vehicleSteerWheelInput;
	public TiltInput tiltInput;
	public GameEndManager gameEndManager;
	public DetectorManager detectorManager;
	public TimeManager timeManager;
	public DropItemManager dropItemManager;
	public RoadManager roadManager;
	public CollectableManager collectableManager;
	public EnvironmentManager environmentManager;
	public DifficultyManager difficultyManager;
	public QuestManager questManager;
	public TrafficManager trafficManager;
	public TaxiCustomerManager taxiCustomerManager;
	public GpsManager gpsManager;

	/// <summary>
	/// Play managers started in this run, and those the game pause stopped (resumed together).
	/// </summary>
	private List<GamePlayManager> startedManagers = new List<GamePlayManager>();
	private List<GamePlayManager> pausedManagers = new List<GamePlayManager>();

	#region Singleton
	private static Management mInstance = null;

	public static Management Instance{
		get{
			if (mInstance == null){
				mInstance = GameObject.FindObjectOfType(typeof(Management)) as Management;

				if (mInstance == null){
					var obj  = new GameObject("Management");
					DontDestroyOnLoad(obj);

					mInstance = obj.AddComponent<Management>();
				}
			}
			return mInstance;
		}
	}
	#endregion

	private void Awake(){
		if (mInstance == null){
			mInstance = this;
			DontDestroyOnLoad(this.gameObject);
		}else if (mInstance != this){
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Runs setUpInitials of every game manager on this object's children, active or not, in
	/// hierarchy order: also those no file names through Management (performance, development,
	/// sound, try-games, sky, game state).
	/// </summary>
	public void setUp(){
		GameManager[] managers = GetComponentsInChildren<GameManager>(true);

		for (int i = 0; i < managers.Length; i++) {
			managers [i].setUpInitials ();
		}

		log ("Set up " + managers.Length + " managers.");
	}

	public void startGamePlayManager(GamePlayManager manager){
		manager.startManager ();

		if (!startedManagers.Contains (manager)) {
			startedManagers.Add (manager);
		}

		log ("Started " + manager.GetType ());
	}

	public void pauseGamePlayManager(GamePlayManager manager, bool pause){
		manager.pauseManager (pause);
	}

	/// <summary>
	/// The game's pause stops the started managers that are active; resuming starts those again, so
	/// one paused on its own (the idle GPS) stays paused.
	/// </summary>
	public void pauseGamePlayManagers(bool pause){
		if (pause) {
			for (int i = 0; i < startedManagers.Count; i++) {
				if (startedManagers [i].isActive) {
					startedManagers [i].pauseManager (true);
					pausedManagers.Add (startedManagers [i]);
				}
			}
		} else {
			for (int i = 0; i < pausedManagers.Count; i++) {
				pausedManagers [i].pauseManager (false);
			}
			pausedManagers.Clear ();
		}
	}

	/// <summary>
	/// Resets the managers started in this run and the play-mode manager (currentMode NONE,
	/// lastPlayedMode kept).
	/// </summary>
	public void stopManagers(){
		for (int i = 0; i < startedManagers.Count; i++) {
			startedManagers [i].reset ();
		}

		startedManagers.Clear ();
		pausedManagers.Clear ();

		gamePlayModeManager.reset ();

		log ("Stopped managers.");
	}

	private void log(string info){
		if (isLog) {
			MasterDebug.log ("Management: " + info);
		}
	}
}
