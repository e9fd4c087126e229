using UnityEngine;

/// <summary>
/// Distribution channel the build targets.
/// </summary>
public class Stores {

	public enum Store{
		UNIVERSAL, // Direct website . E.g.: We own the website and host APK from there
		APP_STORE,
		GOOGLE_PLAY,
		AMAZON_APPS,
		WINDOWS_STORE
	}
}
