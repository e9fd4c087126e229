using UnityEngine;

public class SettingsManager : MonoBehaviour {

	//*********************** VARIABLES ***********************

	public Settings settings;
	
	//*********************** instance variables/propeties ***********************

	private static SettingsManager mInstance;
	public static bool isActive { get { return mInstance != null; } }

	//*********************** instance variables/propeties ***********************

	public static SettingsManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                // An instance already in the scene is used before a new one is created. A created
                // one survives scene loads.
                mInstance = FindObjectOfType(typeof(SettingsManager)) as SettingsManager;

                if (mInstance == null)
                {
                    GameObject go = new GameObject("SettingsManager");
                    DontDestroyOnLoad(go);
                    // AddComponent runs Awake before mInstance is assigned, so Awake sees null,
                    // adopts this instance and calls setUp.
                    mInstance = go.AddComponent<SettingsManager>();
                }
            }
            return mInstance;
        }
    }
    
    private void Awake() {
        // The first instance wins (also one the getter found before this Awake). Later duplicates,
        // for example from reloading a scene, destroy their whole GameObject.
        if (mInstance == null || mInstance == this) {
            mInstance = this;          
            setUp();
            DontDestroyOnLoad(gameObject);
        }else {
            Destroy(gameObject);
        }     
    }

    public void setUp() {
		// After setUp, settings is never null, because a Settings component is added when none was
		// assigned.
		if (settings == null) {
			settings = gameObject.AddComponent<Settings>();
		}
		settings.setUpAllSettings();
	}
}
