using UnityEngine;

/// <summary>
/// The game's logs. isMasterDebugActive switches the ordinary ones, isMasterDebugImportantActive
/// those marked important; StartEssentials sets both from App.state (on in DEVELOPMENT, off in
/// PUBLISH) and PerformanceManager turns them off in PUBLISH.
/// </summary>
public class MasterDebug {

	public static bool isMasterDebugActive = true;
	public static bool isMasterDebugImportantActive = true;

	public static void log(string info) {
		if (isMasterDebugActive) {
			Debug.Log(info);
		}
	}

	public static void log(string info, bool important) {
		if (important) {
			if (isMasterDebugImportantActive) {
				Debug.Log(info);
			}
		}else {
			log(info);
		}
	}
}
