/*
 * Holds the build's store, state and social addresses on one component kept across scene loads:
 * Instance finds or creates it, and Awake keeps the first App and destroys the object of any later
 * one. openSocialUrl maps a Social.Url to its address and opens it, or logs and stops when there
 * is none.
 */
using UnityEngine;

/// <summary>
/// The build's settings: the store it is made for and its state (DEVELOPMENT or PUBLISH), set on the
/// scene's App object, and the addresses the social buttons open.
/// </summary>
public class App : MonoBehaviour {

	public Stores.Store store;
	public AppStates.State state = AppStates.State.PUBLISH;

	public string urlRate = "https://example.com/rate";
	public string urlWebSite = "https://example.com/";
	public string urlPrivacyPolicy = "https://example.com/privacy";
	public string urlTryNewGame = "https://example.com/games";
	public string urlFacebookPage = "https://example.com/facebook";
	public string urlGooglePlusPage = "https://example.com/googleplus";
	public string urlTwitter = "https://example.com/twitter";

	#region Singleton
	private static App mInstance = null;

	public static App Instance{
		get{
			// Instance can be read before any Awake runs; it then finds the scene's App or makes a
			// new persistent one.
			if (mInstance == null){
				mInstance = GameObject.FindObjectOfType(typeof(App)) as App;

				if (mInstance == null){
					var obj  = new GameObject("App");
					DontDestroyOnLoad(obj);

					mInstance = obj.AddComponent<App>();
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
			// The whole GameObject of the duplicate is destroyed, along with anything else on it.
			Destroy(this.gameObject);
		}
	}

	public void openSocialUrl(Social.Url social){
		string url = getSocialUrl (social);

		// Both an unmapped Social.Url and an address field left empty end here, so no empty
		// address is opened.
		if (url == string.Empty) {
			MasterDebug.log ("App: No address for " + social);
			return;
		}

		MasterDebug.log ("App: Opening " + social + ": " + url);
		Application.OpenURL (url);
	}

	private string getSocialUrl(Social.Url social){
		switch (social) {
		case Social.Url.RATE: return urlRate;
		case Social.Url.WEB_SITE: return urlWebSite;
		case Social.Url.PRIVACY_POLICY: return urlPrivacyPolicy;
		case Social.Url.TRY_NEW_GAME: return urlTryNewGame;
		case Social.Url.FACEBOOK_PAGE: return urlFacebookPage;
		case Social.Url.GOOGLE_PLUS_PAGE: return urlGooglePlusPage;
		case Social.Url.TWITTER: return urlTwitter;
		default: return string.Empty;
		}
	}
}
