using UnityEngine;

/// <summary>
/// What the game needs before anything else is set up: the debug switches for the app state, and
/// fixed figures such as the number of cars the garage offers (carCount, set on the scene's object,
/// at most the garage's car list).
/// </summary>
public class StartEssentials : MonoBehaviour {

	public int carCount;

	#region Singleton
	private static StartEssentials mInstance = null;

	public static StartEssentials Instance{
		get{
			if (mInstance == null){
				mInstance = GameObject.FindObjectOfType(typeof(StartEssentials)) as StartEssentials;

				if (mInstance == null){
					var obj  = new GameObject("StartEssentials");
					DontDestroyOnLoad(obj);

					mInstance = obj.AddComponent<StartEssentials>();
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
	/// Logs are on in DEVELOPMENT and off in PUBLISH from here on.
	/// </summary>
	public void setUp(){
		bool isDevelopment = App.Instance.state == AppStates.State.DEVELOPMENT;
		MasterDebug.isMasterDebugActive = isDevelopment;
		MasterDebug.isMasterDebugImportantActive = isDevelopment;

		MasterDebug.log ("StartEssentials: Ready. Cars: " + carCount);
	}
}
