// The scene's world: the free world around the origin (start, quest spawn points, hospitals, quest
// destinations, teleport points, the map's real corners), the challenge road at z 3000 running along
// +x, the garage at z -3000, the player's car, the camera, and the pooled prefabs with their pools.
using System.Collections.Generic;
using UnityEngine;

public static partial class GameScene {

	const float ChallangeZ = 3000, GarageZ = -3000;
	static readonly float[] LaneZ = { -6, -2, 2, 6 };

	static readonly QuestData.Quests[] QuestTypes = {
		QuestData.Quests.TAXI, QuestData.Quests.AMBULANCE, QuestData.Quests.DRIFT,
		QuestData.Quests.FLAG, QuestData.Quests.CAR_KEY, QuestData.Quests.THUG_LIFE,
		QuestData.Quests.AIR_TIME, QuestData.Quests.SPEED_RECORD, QuestData.Quests.CHEST };

	// Spawn point distances from the free-world start, per quest: about half within the 125 at
	// which boxes appear, the rest farther out (taxi fares and flags need points to drive to). A taxi
	// fare goes to a point within a fifth of the farthest one, the pickup point included, so the taxi
	// quest has many points, to make that one a rare pick.
	static readonly float[][] SpawnRadii = {
		new float[] { 60, 70, 80, 90, 100, 105, 110, 115, 120, 65, 250, 300, 350, 400, 450, 500, 600, 650, 700, 800 },
		new float[] { 80, 120, 300, 600 },
		new float[] { 60, 100, 300, 500 },
		new float[] { 50, 105, 160, 215, 270, 325, 380, 435, 490, 545 },
		new float[] { 90, 115, 350, 700 },
		new float[] { 75, 105, 280, 520 },
		new float[] { 85, 118, 320, 640 },
		new float[] { 65, 95, 400, 800 },
		new float[] { 100, 122, 380, 760 } };

	// Parts other builders wire to.
	static GameObject car, worldChallange, worldGarage, menuAudio, taxiCustomer, taxiDrop;
	static VehicleAttachment vehicle;
	static DetectorAttachment carDetectors, nearMissDetectors;
	static Car[] cars;
	static Camera mainCamera;
	static Transform playerPoint, tyresFront, freeStart, challangeStart, garageCameraPoint, garagePlayerPoint,
		menuCameraPoint, gpsArrow, dropFollow, taxiLeft, taxiRight, taxiDropPoint, mapTopLeft, mapBottomRight;
	static Transform[] teleportPoints, hospitals;
	static Light spotLight, pointLight;
	static SkyBox skyBox;
	static Road roadStart;
	static TrafficLane[] lanes;
	static GameObject[] collectableLines;
	static Dictionary<QuestData.Quests, GameObject> questSpawns;
	static QuestDestination flag, taxiDestination;
	static Material sideGround;
	static Texture[] sideGroundTextures;

	// Prefabs.
	static GameObject questBoxPrefab;
	static Road roadPrefab;
	static TrafficVehicle[] trafficPrefabs;
	static GameObject[] dropPrefabs, collectablePrefabs;

	static void BuildWorld() {
		GameObject world = Root("World");

		mainCamera = Add<Camera>(world, "MainCamera", 0, 3, -8);
		mainCamera.tag = "MainCamera";
		mainCamera.farClipPlane = 130;
		menuCameraPoint = Go(world, "MenuCameraPoint", 0, 3, -8).transform;
		menuAudio = Go(world, "MenuAudio");
		gpsArrow = Go(world, "GpsArrow", 0, 3, 0).transform;
		Look(gpsArrow.gameObject, "GpsArrow");
		skyBox = Add<SkyBox>(world, "SkyBox", 0, 50, 0);

		sideGround = new Material("SideGround");
		sideGroundTextures = new Texture[] { Tex("SideGround_Grass"), Tex("SideGround_Sand"), Tex("SideGround_Snow") };

		BuildCar(world);
		mainCamera.gameObject.AddComponent<CamSmoothFollow>().target = car.transform;
		skyBox.playerPoint = playerPoint;

		// Free world.
		GameObject free = Go(world, "WorldFree");
		freeStart = Go(free, "FreeStartPoint").transform;
		mapTopLeft = Go(free, "MapCornerTopLeft", -1000, 0, 1000).transform;
		mapBottomRight = Go(free, "MapCornerBottomRight", 1000, 0, -1000).transform;
		teleportPoints = new Transform[] {
			Go(free, "TeleportPoint_1", 400, 0, 400).transform,
			Go(free, "TeleportPoint_2", -500, 0, -300).transform,
			Go(free, "TeleportPoint_3", 300, 0, -700).transform };

		questSpawns = new Dictionary<QuestData.Quests, GameObject>();
		for (int q = 0; q < QuestTypes.Length; q++) {
			GameObject container = Go(free, "QuestSpawns_" + QuestTypes[q]);
			for (int j = 0; j < SpawnRadii[q].Length; j++) {
				float r = SpawnRadii[q][j], angle = (25 + q * 40 + j * 97) * Mathf.Deg2Rad;
				float x = r * Mathf.Sin(angle), z = r * Mathf.Cos(angle);
				if (Mathf.Abs(x) < 15 && z > -15) x += x < 0 ? -30 : 30;    // keep the road ahead of the start clear
				Go(container, "SpawnPoint_" + (j + 1), x, 0, z);
			}
			questSpawns[QuestTypes[q]] = container;
		}

		GameObject hospitalsGo = Go(free, "Hospitals");
		hospitals = new Transform[] {
			Destination(hospitalsGo, "Hospital_1", 600, -400, QuestDestination.Type.END, QuestData.Quests.AMBULANCE, "Hospital").transform,
			Destination(hospitalsGo, "Hospital_2", -700, 300, QuestDestination.Type.END, QuestData.Quests.AMBULANCE, "Hospital").transform,
			Destination(hospitalsGo, "Hospital_3", 200, 800, QuestDestination.Type.END, QuestData.Quests.AMBULANCE, "Hospital").transform };
		flag = Destination(free, "QuestFlag", 0, 0, QuestDestination.Type.CONTINUE, QuestData.Quests.FLAG, "Flag");
		taxiDestination = Destination(free, "QuestTaxiDestination", 0, 0, QuestDestination.Type.END, QuestData.Quests.TAXI, "Taxi destination");

		// Challenge world: the road along +x; lanes across z.
		worldChallange = Go(world, "WorldChallange");
		challangeStart = Go(worldChallange, "ChallangeStartPoint", 0, 0, ChallangeZ + LaneZ[2]).transform;
		Turn(challangeStart.gameObject, 90);
		roadStart = BuildRoad(worldChallange, "RoadStart", false);
		roadStart.transform.position = new Vector3(-20, 0, ChallangeZ);
		lanes = new TrafficLane[LaneZ.Length];
		collectableLines = new GameObject[LaneZ.Length];
		for (int i = 0; i < LaneZ.Length; i++) {
			lanes[i] = Add<TrafficLane>(worldChallange, "TrafficLane_" + (i + 1), 0, 0, ChallangeZ + LaneZ[i]);
			lanes[i].laneSpeed = 22 + 4 * i;
			collectableLines[i] = Go(worldChallange, "CollectableLine_" + (i + 1), 0, 0.5f, ChallangeZ + LaneZ[i]);
		}
		taxiLeft = Go(worldChallange, "TaxiLeftPoint", 0, 0, ChallangeZ + 10).transform;
		taxiRight = Go(worldChallange, "TaxiRightPoint", 0, 0, ChallangeZ - 10).transform;
		taxiDropPoint = Go(worldChallange, "TaxiDropPoint", 0, 0, ChallangeZ).transform;
		taxiCustomer = Go(worldChallange, "TaxiCustomer", 0, 0, ChallangeZ + 10);
		taxiCustomer.tag = TagTaxiCustomer;
		Box(taxiCustomer, new Vector3(0, 1.5f, 0), new Vector3(4, 3, 8), true);
		taxiCustomer.SetActive(false);
		taxiDrop = Go(worldChallange, "TaxiDrop", 0, 0, ChallangeZ);
		taxiDrop.SetActive(false);
		dropFollow = Go(worldChallange, "DropFollowObject", 50, 20, ChallangeZ).transform;

		// Garage: the player's car is shown here at the player point.
		worldGarage = Go(world, "WorldGarage", 0, 0, GarageZ);
		garagePlayerPoint = Go(worldGarage, "GaragePlayerPoint").transform;
		Turn(garagePlayerPoint.gameObject, 150);
		garageCameraPoint = Go(worldGarage, "GarageCameraPoint", 5, 1.5f, 6).transform;
		garageCameraPoint.rotation = Quaternion.Euler(10, -140, 0);
		spotLight = Add<Light>(worldGarage, "GarageSpotLight", 0, 6, 0);
		pointLight = Add<Light>(worldGarage, "GaragePointLight", 3, 3, 3);
	}

	/// <summary>The player's car at the free-world start, facing +z.</summary>
	static void BuildCar(GameObject world) {
		car = Go(world, "PlayerCar");
		car.tag = "Player";
		Body(car, 1500, false);
		// The stand-in's boxes are axis-aligned (rotation ignored), so they are sized along the world's
		// axes for the challenge road, which runs along +x: length in x, width in z.
		Box(car, new Vector3(0, 0.75f, 0), new Vector3(4.5f, 1.5f, 2), false);
		CarControl control = car.AddComponent<CarControl>();
		control.motorPerformancePeak = 6.5f;
		control.WheelFL = Add<CarWheel>(car, "WheelFL", -0.8f, 0.35f, 1.4f);
		control.WheelFR = Add<CarWheel>(car, "WheelFR", 0.8f, 0.35f, 1.4f);
		control.WheelRL = Add<CarWheel>(car, "WheelRL", -0.8f, 0.35f, -1.4f);
		control.WheelRR = Add<CarWheel>(car, "WheelRR", 0.8f, 0.35f, -1.4f);
		car.AddComponent<CarTelemetry>();
		car.AddComponent<CarSound>();
		car.AddComponent<CarVisuals>();

		vehicle = car.AddComponent<VehicleAttachment>();
		playerPoint = Go(car, "PlayerPoint").transform;
		vehicle.playerPoint = playerPoint;
		vehicle.audioParentObject = Go(car, "CarAudio");
		tyresFront = Go(car, "TyresFront", 0, 0.35f, 1.4f).transform;

		// The bodies the garage swaps (GarageManager.carList); the first is the default car.
		GameObject bodies = Go(car, "CarBodies");
		string[] names = { "Rookie", "Sprinter", "Cruiser", "Drifter", "Beast" };
		cars = new Car[names.Length];
		for (int i = 0; i < names.Length; i++) {
			Car c = Add<Car>(bodies, "Car_" + (CarData.Cars)i);
			c.carID = (CarData.Cars)i;
			c.carName = names[i];
			c.carCost = i * 25000;
			c.motorPerformancePeak = 6.5f + i * 0.5f;
			c.brakeForceFactor = 2 + i;
			c.forwardWheelFrictionGrip = 1500 + i * 150;
			c.sidewaysWheelFrictionGrip = 1500 + i * 150;
			c.frontTyresDistancePivot = Go(c.gameObject, "FrontTyresPivot", 0, 0.35f, 1.4f + i * 0.05f);
			// The body's name plate: with no art, it is how `show` tells which body is on.
			Label(c.gameObject, "LabelCar_" + c.carID, c.carName);
			c.gameObject.SetActive(i == 0);
			cars[i] = c;
		}

		// Detectors of the car's own contacts; hidden until a mode uses them.
		carDetectors = car.AddComponent<DetectorAttachment>();
		GameObject dets = Go(car, "CarDetectors");
		Detector_HardCrash hard = Det<Detector_HardCrash>(dets, Detectors.DetectorType.HARD_CRASH, "", Detectors.CollisionAction.NONE);
		hard.collisionLevel = Detectors.CollisionLevel.NONE;
		hard.player = car.transform;
		hard.playerFrontPivot = Go(car, "FrontPivot", 0, 0, 2.25f).transform;
		carDetectors.detectorsList = new Detector[] {
			Det<Detector_Crash>(dets, Detectors.DetectorType.CRASH, TagCrashable, Detectors.CollisionAction.NONE),
			hard,
			Det<Detector_Money>(dets, Detectors.DetectorType.MONEY, TagCollectable, Detectors.CollisionAction.NONE),
			Det<Detector_Taxi>(dets, Detectors.DetectorType.TAXI, TagTaxiCustomer, Detectors.CollisionAction.HIDE_OBJECT),
			Det<Detector_Quest>(dets, Detectors.DetectorType.QUEST, TagQuest, Detectors.CollisionAction.HIDE_OBJECT) };

		// Near misses: a trigger wider than the car and shorter, so a car passing alongside enters it
		// while one hit head-on meets the car's own collider first. Its own kinematic body keeps its
		// contacts apart from the car's.
		GameObject zone = Go(car, "NearMissZone");
		Body(zone, 1, true);
		Box(zone, new Vector3(0, 0.75f, 0), new Vector3(3, 1.5f, 9), true);
		nearMissDetectors = zone.AddComponent<DetectorAttachment>();
		Detector_NearMiss nearMiss = Det<Detector_NearMiss>(zone, Detectors.DetectorType.NEAR_MISS, TagCrashable, Detectors.CollisionAction.NONE);
		nearMiss.slowMotionTime = 1;
		nearMissDetectors.detectorsList = new Detector[] { nearMiss };
	}

	static T Det<T>(GameObject parent, Detectors.DetectorType type, string tag, Detectors.CollisionAction action) where T : Detector {
		T d = Add<T>(parent, "Detector_" + type);
		d.detectorType = type;
		d.collisionLevel = Detectors.CollisionLevel.TAG;
		d.collisionType = Detectors.CollisionType.ANY;
		d.tagCollisionObject = tag;
		d.collisionAction = action;
		d.gameObject.SetActive(false);
		return d;
	}

	/// <summary>A quest destination: a trigger the car's quest detector meets.</summary>
	static QuestDestination Destination(GameObject parent, string name, float x, float z, QuestDestination.Type type, QuestData.Quests quest, string description) {
		QuestDestination d = Add<QuestDestination>(parent, name, x, 0, z);
		d.destinationType = type;
		d.questType = quest;
		d.description = description;
		d.gameObject.tag = TagQuest;
		Box(d.gameObject, new Vector3(0, 2, 0), new Vector3(8, 4, 8), true);
		d.gameObject.SetActive(false);
		return d;
	}

	/// <summary>A road segment 100 long along +x with its random decorations.</summary>
	static Road BuildRoad(GameObject parent, string name, bool decorated) {
		Road road = Add<Road>(parent, name);
		road.startPoint = Go(road.gameObject, "StartPoint").transform;
		road.endPoint = Go(road.gameObject, "EndPoint", 100, 0, 0).transform;
		road.creationPoint = Go(road.gameObject, "CreationPoint", 100, 0, 0).transform;
		if (decorated) {
			road.randomSigns = new GameObject[] { Go(road.gameObject, "Sign_1", 20, 0, 10), Go(road.gameObject, "Sign_2", 70, 0, -10) };
			road.randomStructures = new GameObject[] { Go(road.gameObject, "Structure_1", 30, 0, 20), Go(road.gameObject, "Structure_2", 80, 0, -20) };
			road.randomExtras = new GameObject[] { Go(road.gameObject, "Extra_1", 50, 0, 14) };
		}
		return road;
	}

	static void BuildPrefabs(GameObject prefabs) {
		QuestBox box = Add<QuestBox>(prefabs, "QuestBox");
		questBoxPrefab = box.gameObject;
		questBoxPrefab.tag = TagQuest;
		box.rotateY = questBoxPrefab.AddComponent<RotateY>();
		box.rotateY.enabled = false;
		Box(questBoxPrefab, new Vector3(0, 1.5f, 0), new Vector3(3, 3, 3), true);
		Look(questBoxPrefab, "QuestBox");

		roadPrefab = BuildRoad(prefabs, "Road", true);

		string[] traffic = { "Sedan", "Van", "Truck" };
		trafficPrefabs = new TrafficVehicle[traffic.Length];
		for (int i = 0; i < traffic.Length; i++) {
			TrafficVehicle tv = Add<TrafficVehicle>(prefabs, "Traffic_" + traffic[i]);
			GameObject go = tv.gameObject;
			go.tag = TagCrashable;
			go.AddComponent<Crashable>();
			Box(go, new Vector3(0, 0.75f + i * 0.25f, 0), new Vector3(4.5f + i * 1.5f, 1.5f + i * 0.5f, 2), false);
			tv.vehicleID = i + 1;
			tv.colorChoice = (VehicleColors.ColorChoice)i;
			tv.material = Look(go, "Traffic_" + traffic[i]).material;
			tv.wheelLF = Go(go, "WheelLF", -0.8f, 0.35f, 1.4f).transform;
			tv.wheelLB = Go(go, "WheelLB", -0.8f, 0.35f, -1.4f).transform;
			tv.wheelRF = Go(go, "WheelRF", 0.8f, 0.35f, 1.4f).transform;
			tv.wheelRB = Go(go, "WheelRB", 0.8f, 0.35f, -1.4f).transform;
			tv.extraParts = new GameObject[] { Go(go, "RoofRack", 0, 1.6f, 0) };
			trafficPrefabs[i] = tv;
		}

		string[] drops = { "Barrel", "Crate", "Tyre" };
		dropPrefabs = new GameObject[drops.Length];
		for (int i = 0; i < drops.Length; i++) {
			GameObject go = Go(prefabs, "DropItem_" + drops[i]);
			go.tag = TagCrashable;
			go.AddComponent<Crashable>();
			Body(go, 20 + 20 * i, false);
			Box(go, new Vector3(0, 0.5f, 0), Vector3.one * (1 + 0.25f * i), false);
			dropPrefabs[i] = go;
		}

		CollectableObject money = Add<CollectableObject>(prefabs, "Collectable_Money");
		money.createType = CollectableObject.CreateType.ALWAYS;
		money.valueAsInt = 10;
		money.gameObject.tag = TagCollectable;
		Box(money.gameObject, new Vector3(0, 1, 0), new Vector3(2, 2, 2), true);
		collectablePrefabs = new GameObject[] { money.gameObject };
	}

	static void BuildPools() {
		GameObject pools = Root("Pools");
		foreach (string name in new string[] { "CollectableObjects", "DropItemPool", "QuestBoxes", "RoadPool", "TrafficVechiclePool" }) {
			Add<PathologicalGames.SpawnPool>(pools, name).poolName = name;
		}
	}
}
