using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Saves a screenshot into Application.persistentDataPath when its object is clicked; it runs only
/// while the development manager is on.
/// </summary>
public class TakeScreenShot : Development {

	void OnClick() {
		if (enabled && gameObject.activeInHierarchy) {
			takeScreenShot();
		}
	}

	public void takeScreenShot() {
		string path = Path.Combine(Application.persistentDataPath, "ScreenShot_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
		Application.CaptureScreenshot(path);
		MasterDebug.log("TakeScreenShot: Saved " + path);
	}
}
