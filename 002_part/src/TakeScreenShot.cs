using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Saves a screenshot into Application.persistentDataPath when its object is clicked; it runs only
/// while the development manager is on.
/// </summary>
public class TakeScreenShot : Development {

	public string lastScreenShotPath = string.Empty;

	void OnClick() {
		if (enabled && gameObject.activeInHierarchy) {
			takeScreenShot();
		}
	}

	public void takeScreenShot() {
		lastScreenShotPath = Path.Combine(Application.persistentDataPath, "ScreenShot_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
		Application.CaptureScreenshot(lastScreenShotPath);
		MasterDebug.log("TakeScreenShot: Saved " + lastScreenShotPath);
	}
}
