using UnityEngine;

/// <summary>
/// The kind of device the game runs on, from Application.platform.
/// </summary>
public class Device {

	public static bool isDeviceIos() {
		return Application.platform == RuntimePlatform.IPhonePlayer;
	}

	public static bool isDeviceAndroid() {
		return Application.platform == RuntimePlatform.Android;
	}

	public static bool isDeviceMobile() {
		return isDeviceIos() || isDeviceAndroid();
	}
}
