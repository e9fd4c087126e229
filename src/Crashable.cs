using UnityEngine;

/// <summary>
/// Something the player's car can crash into or pass by closely (traffic, dropped items); the
/// detectors count it once, marking it isCrashed.
/// </summary>
public class Crashable : MonoBehaviour {

	public bool isCrashed;
	public bool isCrashAvailable = true;
	public bool isNearMissAvailable = true;

	/// <summary>
	/// A pooled object spawned again counts again.
	/// </summary>
	void OnEnable() {
		isCrashed = false;
	}
}
