// The scene's Management object: one child per manager (Management.setUp runs their setUpInitials in
// this order), the four play modes with their common set-ups, the game ends, the nine quests, the store
// items and the rewards. The UI builder sets the references into the UI.
using UnityEngine;

public static partial class GameScene {

	/// <summary>
	/// The Management component built below. BuildQuests reaches the quest manager through it, and
	/// BuildMap and BuildPlayParts reach managers through it too, so BuildManagement must run
	/// before all three.
	/// </summary>
	static Management management;
	/// <summary>
	/// Kept apart from the end list so BuildUI can hand it the buttons that end a run by hand, once
	/// the menus and the play parts have created them.
	/// </summary>
	static GameEnd_ByUser gameEndByUser;
	/// <summary>
	/// Kept in GameScene's field because BuildMenus hangs the try-game items under its list parent.
	/// </summary>
	static TryGameManager tryGameManager;
	/// <summary>
	/// Created in BuildManagement without a label; BuildUI adds LabelFps to it afterwards.
	/// </summary>
	static FPSDisplay fpsDisplay;
	/// <summary>
	/// The four classic items in the order BuildMenus lays out their STORE buttons.
	/// </summary>
	static StoreItem_Classic[] storeItems;
	/// <summary>
	/// The nine quests. Position i matches QuestTypes[i] and the panel index i in BuildQuestInfo,
	/// and the casts in BuildQuests and BuildQuestInfo rely on that order.
	/// </summary>
	static Quest[] quests;

	/// <summary>
	/// Adds one child per manager under the Management root and wires each manager to the scene
	/// references held in GameScene's fields. It sets storeItems, quests, fpsDisplay, gameEndByUser
	/// and tryGameManager, which BuildUI reads, so it must run before BuildUI.
	/// </summary>
	static void BuildManagement() {
		GameObject root = Root("Management");
		Management m = management = root.AddComponent<Management>();

		// The state manager is kept only locally: Management gets no reference to it, and the
		// start manager is given it here.
		GameStateManager gameState = Add<GameStateManager>(root, "GameStateManager");
		m.gameStartManager = Add<GameStartManager>(root, "GameStartManager");
		m.gameStartManager.gameStateManager = gameState;
		Add<PerformanceManager>(root, "PerformanceManager");

		// DevelopmentManager gets its own child so the FPS display and the screenshot component
		// can sit under it.
		GameObject go = Go(root, "DevelopmentManager");
		DevelopmentManager development = go.AddComponent<DevelopmentManager>();
		development.fpsDisplay = fpsDisplay = Add<FPSDisplay>(go, "FPSDisplay");
		development.takeScreenShot = Add<TakeScreenShot>(go, "TakeScreenShot");

		Add<SoundManager>(root, "SoundManager").menuAudio = menuAudio;
		m.purchaseManager = Add<PurchaseManager>(root, "PurchaseManager");
		m.promoManager = Add<PromoManager>(root, "PromoManager");
		m.cameraManager = Add<CameraManager>(root, "CameraManager");
		m.cameraManager.mainCamera = mainCamera;
		m.cameraManager.mainCameraFollow = mainCamera.GetComponent<CamSmoothFollow>();
		// The gameplay camera list holds just the main camera.
		m.cameraManager.gamePlayCameraList = new Camera[] { mainCamera };
		m.vehicleManager = Add<VehicleManager>(root, "VehicleManager");
		m.vehicleManager.playerVehicle = vehicle;

		GarageManager garage = m.garageManager = Add<GarageManager>(root, "GarageManager");
		garage.worldGarage = worldGarage;
		garage.cameraPoint = garageCameraPoint;
		garage.playerPoint = garagePlayerPoint;
		garage.spotLight = spotLight;
		garage.pointLight = pointLight;
		garage.carList = cars;
		// The first car in the list starts selected, so cars must hold at least one entry.
		garage.carSelected = cars[0];
		garage.tyresFront = tyresFront;

		m.vehicleInput = Add<VehicleInput>(root, "VehicleInput");
		m.tiltInput = Add<TiltInput>(root, "TiltInput");
		m.timeManager = Add<TimeManager>(root, "TimeManager");
		m.detectorManager = Add<DetectorManager>(root, "DetectorManager");
		m.detectorManager.vehicleDetectorAttachment = carDetectors;
		m.detectorManager.nearMissDetectorAttachment = nearMissDetectors;

		go = Go(root, "GameEndManager");
		m.gameEndManager = go.AddComponent<GameEndManager>();
		gameEndByUser = End<GameEnd_ByUser>(go, GameEnds.End.BY_USER);
		// One GameEnd per end type, five in all, each on its own child named after its class by
		// End<T>.
		m.gameEndManager.gameEndsList = new GameEnd[] { gameEndByUser,
			End<GameEnd_Crash>(go, GameEnds.End.CRASH), End<GameEnd_HardCrash>(go, GameEnds.End.HARD_CRASH),
			End<GameEnd_TimeIsUp>(go, GameEnds.End.TIME_IS_UP), End<GameEnd_TimeIsUpTaxi>(go, GameEnds.End.TIME_IS_UP_TAXI) };

		// Drop pivots ride on the manager's object, which follows the car 50 ahead and 20 up; one more
		// of them is turned on at each difficulty level.
		go = Go(root, "DropItemManager");
		DropItemManager drop = m.dropItemManager = go.AddComponent<DropItemManager>();
		drop.player = car.transform;
		drop.followObject = dropFollow;
		drop.dropItemList = dropPrefabs;
		// Far enough ahead that a thrown item lands before the car gets there.
		drop.distanceFollow = 100;
		// Local z offsets alternate sides outward from the centre. Pivot 1 is at 0, pivot 2 at -4,
		// pivot 3 at 4, pivot 4 at -8 and pivot 5 at 8, so with three pivots on, the drops use 0,
		// -4 and 4.
		float[] pivotZ = { 0, -4, 4, -8, 8 };
		drop.pivots = new Transform[pivotZ.Length];
		// Pivots are children of the manager's object, offset only along local z and named
		// DropPivot_1 to DropPivot_5.
		for (int i = 0; i < pivotZ.Length; i++) drop.pivots[i] = Go(go, "DropPivot_" + (i + 1), 0, 0, pivotZ[i]).transform;

		RoadManager road = m.roadManager = Add<RoadManager>(root, "RoadManager");
		road.player = car.transform;
		road.roadPrefab = roadPrefab;
		road.roadStartPrefab = roadStart;
		// The first creation and start points come from the road start prefab, so roadStart must
		// be set before this runs.
		road.firstCreationPoint = roadStart.creationPoint;
		road.firstStartPoint = roadStart.startPoint;
		road.distanceCreate = 300;
		road.distanceDestroy = 150;
		road.distanceBackEnd = 100;

		CollectableManager collect = m.collectableManager = Add<CollectableManager>(root, "CollectableManager");
		collect.player = car.transform;
		collect.collectableObjects = collectablePrefabs;
		collect.creationLines = collectableLines;

		m.environmentManager = Add<EnvironmentManager>(root, "EnvironmentManager");
		m.environmentManager.sideGroundMaterial = sideGround;
		m.environmentManager.sideGroundTextures = sideGroundTextures;
		m.difficultyManager = Add<DifficultyManager>(root, "DifficultyManager");

		m.trafficManager = Add<TrafficManager>(root, "TrafficManager");
		m.trafficManager.player = car.transform;
		m.trafficManager.trafficLanes = lanes;
		m.trafficManager.trafficVehicles = trafficPrefabs;

		TaxiCustomerManager taxi = m.taxiCustomerManager = Add<TaxiCustomerManager>(root, "TaxiCustomerManager");
		taxi.player = car.transform;
		taxi.customerObject = taxiCustomer.transform;
		taxi.dropObject = taxiDrop.transform;
		taxi.leftPoint = taxiLeft;
		taxi.rightPoint = taxiRight;
		taxi.dropPoint = taxiDropPoint;

		m.gpsManager = Add<GpsManager>(root, "GpsManager");
		m.gpsManager.gpsArrow = gpsArrow;

		// Quests are built here, before the UI, so QuestPanel can bind each panel to
		// quests[index].
		BuildQuests(Go(root, "QuestManager"));

		go = Go(root, "GamePlayModeManager");
		m.gamePlayModeManager = go.AddComponent<GamePlayModeManager>();
		CommonSetUp_All all = Add<CommonSetUp_All>(go, "CommonSetUp_All");
		CommonSetup_Challange challange = Add<CommonSetup_Challange>(go, "CommonSetup_Challange");
		challange.startPoint = challangeStart;
		challange.worldChallange = worldChallange;
		// One shared array for the three challenge modes, with CommonSetUp_All first and the
		// challenge set-up second. FREE gets only CommonSetUp_All.
		GamePlayModeCommonSetUp[] challangeSetUps = { all, challange };
		GamePlayMode_Free free = Mode<GamePlayMode_Free>(go, GamePlayModes.Mode.FREE, new GamePlayModeCommonSetUp[] { all });
		free.startPoint = freeStart;
		// Modes are listed as FREE, TRAFFIC, TAXI, OBSTACLE, and Mode<T> marks TAXI and OBSTACLE
		// locked.
		m.gamePlayModeManager.gamePlayModesList = new GamePlayMode[] { free,
			Mode<GamePlayMode_Traffic>(go, GamePlayModes.Mode.TRAFFIC, challangeSetUps),
			Mode<GamePlayMode_Taxi>(go, GamePlayModes.Mode.TAXI, challangeSetUps),
			Mode<GamePlayMode_Obstacle>(go, GamePlayModes.Mode.OBSTACLE, challangeSetUps) };

		// Store items (STORE menu buttons run their startBuySequence). In-app purchases need a platform
		// store, so they are listed but not in use.
		go = Go(root, "StoreManager");
		m.storeManager = go.AddComponent<StoreManager>();
		GameObject list = m.storeManager.storeItemClassicUsedListParent = Go(go, "StoreItemsClassic");
		// Each classic item gets its cost and dollar string fixed by Store<T>. BuildMenus builds
		// each button label from the headline, decription and itemCostString.
		storeItems = new StoreItem_Classic[] {
			Store<StoreItem_OpenTaxiMode>(list, StoreData.Classic.OPEN_TAXI_MODE, 15000, "Taxi Mode", "Unlock the taxi mode"),
			Store<StoreItem_OpenObstacleMode>(list, StoreData.Classic.OPEN_OBSTACLE_MODE, 20000, "Obstacle Mode", "Unlock the obstacle mode"),
			Store<StoreItem_OpelAll80Quests>(list, StoreData.Classic.OPEN_QUESTS_80, 10000, "More Quests", "More quest boxes on the map"),
			Store<StoreItem_OpenAllThogLife>(list, StoreData.Classic.OPEN_ALL_THOG_LIFE, 5000, "Thug Life", "All thug life boxes on the map") };
		list = m.storeManager.storeItemInAppPurchaseUsedListParent = Go(go, "StoreItemsInAppPurchase");
		// Three currency packs. The loop gives pack i the enum value i+1, so 100000 takes value 1,
		// 500000 takes 2 and 1000000 takes 3; value 0 goes to none of them.
		int[] amounts = { 100000, 500000, 1000000 };
		for (int i = 0; i < amounts.Length; i++) {
			StoreItem_VirtualCurrency vc = Add<StoreItem_VirtualCurrency>(list, "StoreItem_VC_" + amounts[i]);
			vc.type = (StoreData.InAppPurchase)(i + 1);
			vc.valueInt = amounts[i];
			vc.isInUse = false;
		}

		// Usage rewards: a welcome bonus at the first open, then one every five app opens.
		go = Go(root, "RewardManager");
		m.rewardManager = go.AddComponent<RewardManager>();
		list = m.rewardManager.rewardsUsedParent = Go(go, "Rewards");
		// WELCOME is single use with divisable 1: with no opens counted yet, the next multiple of
		// 1 is 1, so it pays its 1000 at the first counted open.
		Reward(list, RewardData.Reward.WELCOME, ItemUse.Use.SINGLE_USE, 1000, 1, "Welcome", "Thanks for playing");
		// APP_OPEN is multi use with divisable 5 and pays 500: after 7 opens the next target is
		// 10, and after 10 it is 15.
		Reward(list, RewardData.Reward.APP_OPEN, ItemUse.Use.MULTI_USE, 500, 5, "Loyal driver", "Open the game again and again");

		go = Go(root, "MapGpsManager");
		m.mapGpsManager = go.AddComponent<MapGpsManager>();
		m.mapGpsManager.topLeftCornerReal = mapTopLeft;
		m.mapGpsManager.bottomRightCornerReal = mapBottomRight;
		// teleportPoints must hold at least three entries. They pair with the teleport buttons
		// with ids 1 to 3 that BuildMap creates.
		m.mapGpsManager.teleportPoint01 = teleportPoints[0];
		m.mapGpsManager.teleportPoint02 = teleportPoints[1];
		m.mapGpsManager.teleportPoint03 = teleportPoints[2];

		m.themeManager = Add<ThemeManager>(root, "ThemeManager");
		tryGameManager = Add<TryGameManager>(root, "TryGameManager");
		Add<SkyManager>(root, "SkyManager").skyBox = skyBox;
	}

	/// <summary>
	/// Creates the QuestManager and nine quest components on one object. It then sets each quest's
	/// type, spawn container, box share and texture, then the destinations and flag settings that
	/// only some quests take.
	/// </summary>
	static void BuildQuests(GameObject go) {
		QuestManager qm = management.questManager = go.AddComponent<QuestManager>();
		qm.playerPosition = playerPoint;
		qm.questBox = questBoxPrefab;
		quests = new Quest[] {
			Add<QuestTaxi>(go, "Quest_TAXI"), Add<QuestAmbulance>(go, "Quest_AMBULANCE"),
			Add<QuestDrift>(go, "Quest_DRIFT"), Add<QuestFlag>(go, "Quest_FLAG"),
			Add<QuestCarKey>(go, "Quest_CAR_KEY"), Add<QuestThugLife>(go, "Quest_THUG_LIFE"),
			Add<QuestAir>(go, "Quest_AIR_TIME"), Add<QuestSpeedRecord>(go, "Quest_SPEED_RECORD"),
			Add<QuestChest>(go, "Quest_CHEST") };
		for (int i = 0; i < quests.Length; i++) {
			Quest q = quests[i];
			// Set here too: a quest's own Awake sets it only when the quest first runs.
			q.questType = QuestTypes[i];
			// questSpawns is keyed by quest type, so every type in QuestTypes needs an entry.
			q.spawnPointsContainer = questSpawns[QuestTypes[i]];
			// Taxi and thug life quests get a box percentage of 25; the other seven get 50.
			q.questBoxPercentage = q.questType == QuestData.Quests.THUG_LIFE || q.questType == QuestData.Quests.TAXI ? 25 : 50;
			// The texture name follows the enum name, e.g. QuestBox_TAXI for the taxi quest.
			q.questBoxTexture = Tex("QuestBox_" + q.questType);
			// Off until QuestManager starts it, so only the running quest hears the countdown.
			q.gameObject.SetActive(false);
		}
		((QuestTaxi)quests[0]).questDestination = taxiDestination;
		// These casts rely on the array order above: index 0 is the taxi quest, 1 the ambulance
		// and 3 the flag quest.
		QuestAmbulance ambulance = (QuestAmbulance)quests[1];
		ambulance.hospitalsList = hospitals;
		// The ambulance quest starts with the first hospital's destination, so hospitals must not
		// be empty.
		ambulance.questDestination = hospitals[0].GetComponent<QuestDestination>();
		((QuestFlag)quests[3]).flag = flag;
		((QuestFlag)quests[3]).numberOfFlagsToTake = 5;
		qm.questsList = quests;
	}

	/// <summary>
	/// Adds a GameEnd of type T on a child named after the class, such as GameEnd_Crash, and tags
	/// it with its end type.
	/// </summary>
	static T End<T>(GameObject parent, GameEnds.End type) where T : GameEnd {
		T end = Add<T>(parent, typeof(T).Name);
		end.gameEndType = type;
		return end;
	}

	/// <summary>
	/// Adds a mode on a child named GamePlayMode_&lt;type&gt; and gives it its common set-ups. TAXI
	/// and OBSTACLE are locked, matching the locked play buttons BuildMenus makes.
	/// </summary>
	static T Mode<T>(GameObject parent, GamePlayModes.Mode type, GamePlayModeCommonSetUp[] commons) where T : GamePlayMode {
		T mode = Add<T>(parent, "GamePlayMode_" + type);
		mode.gamePlayModeType = type;
		mode.commonSetUpList = commons;
		mode.isLocked = type == GamePlayModes.Mode.TAXI || type == GamePlayModes.Mode.OBSTACLE;
		return mode;
	}

	/// <summary>
	/// Adds a single-use classic item on a child named StoreItem_&lt;type&gt;. A cost of 15000 is
	/// kept both as the number and as the string StringFormatter.getMoneyAsDollars gives, which the
	/// STORE label shows.
	/// </summary>
	static T Store<T>(GameObject parent, StoreData.Classic type, int cost, string headline, string description) where T : StoreItem_Classic {
		T item = Add<T>(parent, "StoreItem_" + type);
		item.type = type;
		item.use = ItemUse.Use.SINGLE_USE;
		item.itemCost = cost;
		item.itemCostString = StringFormatter.getMoneyAsDollars(cost);
		item.headline = headline;
		item.decription = description;
		return item;
	}

	/// <summary>
	/// Adds a reward on a child named Reward_&lt;type&gt; that counts app opens and pays money at
	/// targets spaced every opens apart.
	/// </summary>
	static void Reward(GameObject parent, RewardData.Reward type, ItemUse.Use use, int money, int every, string headline, string description) {
		Reward_AppAnalytics_Universal r = Add<Reward_AppAnalytics_Universal>(parent, "Reward_" + type);
		r.reward = type;
		r.use = use;
		// Both rewards read the universal APP_OPEN counter.
		r.countUniversal = AppAnalyticsData.CountsUniversal.APP_OPEN;
		r.rewardMoneyBase = money;
		r.divisable = every;
		// The next target is the next multiple of divisable above the opens so far.
		r.amplifier = 0;
		r.headline = headline;
		r.describtion = description;
	}
}
