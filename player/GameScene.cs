// The game's scene, built in code as the editor would have saved it (there is no scene or prefab
// file and no art): blank objects carrying the game's components, each reference set to its part of
// the scene and the inspector values the code needs. Everything is built under inactive roots and the
// roots are activated at the end, so every Awake sees the whole scene; MainStarter comes last, since
// its Awake sets the game up. Tests use this same scene.
using System.Collections.Generic;
using UnityEngine;

public static partial class GameScene {

	// Tags the detectors compare (Detector.tagCollisionObject).
	public const string TagCrashable = "CollidableObject";
	public const string TagCollectable = "Collectable";
	public const string TagTaxiCustomer = "TaxiCustomer";
	public const string TagQuest = "Quest";

	static List<GameObject> roots;

	/// <summary>Builds the scene and activates it; App.state is DEVELOPMENT only when asked.</summary>
	public static void Load(bool development) {
		roots = new List<GameObject>();
		// Never activated: the pools clone these, and SpawnPool.Spawn activates the clones.
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);

		BuildWorld();
		BuildPrefabs(prefabs);
		BuildPools();
		BuildCore(development);
		BuildManagement();
		BuildUI();
		Root("MainStarter").AddComponent<MainStarter>();

		// In order: world and pools, the singletons, managers, UI, and MainStarter last.
		foreach (GameObject root in roots) root.SetActive(true);
		roots = null;
	}

	static void BuildCore(bool development) {
		App app = Root("App").AddComponent<App>();
		app.state = development ? AppStates.State.DEVELOPMENT : AppStates.State.PUBLISH;
		app.store = Stores.Store.UNIVERSAL;

		Root("StartEssentials").AddComponent<StartEssentials>().carCount = cars.Length;

		GameObject go = Root("DataCenter");
		DataCenter dc = go.AddComponent<DataCenter>();
		dc.dataObjectsParent = go;
		dc.gameData = Add<GameDataObject>(go, "GameData");
		dc.promoData = Add<PromoData>(go, "PromoData");
		dc.rewardData = Add<RewardData>(go, "RewardData");
		dc.storeData = Add<StoreData>(go, "StoreData");
		dc.appAnalyticsData = Add<AppAnalyticsData>(go, "AppAnalyticsData");
		dc.socialData = Add<SocialData>(go, "SocialData");
		dc.advertisementData = Add<AdvertisementData>(go, "AdvertisementData");
		dc.settingData = Add<SettingsData>(go, "SettingsData");
		dc.carData = Add<CarData>(go, "CarData");
		dc.playerData = Add<PlayerData>(go, "PlayerData");
		dc.questData = Add<QuestData>(go, "QuestData");

		go = Root("SettingsManager");
		go.AddComponent<SettingsManager>().settings = go.AddComponent<Settings>();
	}

	// ------------------------------------------------------------------ helpers

	/// <summary>An inactive root, activated at the end of Load in the order made.</summary>
	static GameObject Root(string name) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		roots.Add(go);
		return go;
	}

	/// <summary>A child object at a local position (world position under the world's roots).</summary>
	static GameObject Go(GameObject parent, string name, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = new Vector3(x, y, z);
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	static T Add<T>(GameObject parent, string name, float x = 0, float y = 0, float z = 0) where T : Component {
		return Go(parent, name, x, y, z).AddComponent<T>();
	}

	/// <summary>A button object named Class_value.</summary>
	static T Btn<T>(GameObject parent, object value) where T : Component {
		return Add<T>(parent, typeof(T).Name + "_" + value);
	}

	static UILabel Label(GameObject parent, string name, string text) {
		UILabel label = Add<UILabel>(parent, name);
		label.text = text;
		return label;
	}

	static UISprite Sprite(GameObject parent, string name) {
		return Add<UISprite>(parent, name);
	}

	static UIProgressBar Bar(GameObject parent, string name) {
		UIProgressBar bar = Add<UIProgressBar>(parent, name);
		bar.value = 0;
		return bar;
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static Rigidbody Body(GameObject go, float mass, bool kinematic) {
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.mass = mass;
		body.isKinematic = kinematic;
		body.useGravity = !kinematic;
		return body;
	}

	/// <summary>A renderer with its own material, for what the game colours or textures.</summary>
	static Renderer Look(GameObject go, string material) {
		Renderer renderer = go.AddComponent<MeshRenderer>();
		renderer.material = new Material(material);
		return renderer;
	}

	static Texture Tex(string name) {
		Texture texture = new Texture();
		texture.name = name;
		return texture;
	}

	static void Turn(GameObject go, float yaw) {
		go.transform.rotation = Quaternion.Euler(0, yaw, 0);
	}
}
