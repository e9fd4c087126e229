using UnityEngine;

/// <summary>
/// The GPS arrow over the player's car. A quest starts it towards its target in the quest's
/// colour; while active the arrow follows the car and turns (about Y only) to the target.
/// </summary>
public class GpsManager : GamePlayManager {

	public Transform gpsArrow;
	public float arrowHeight = 3;
	public Transform target;

	public override void setUpInitials() {
		base.setUpInitials();
		stopGps();
	}

	protected override void updateManager() {
		if (target != null) {
			pointArrow();
		}
	}

	/// <summary>
	/// Channels 0-255, on the arrow's material.
	/// </summary>
	public void setGpsColor(float r, float g, float b) {
		if (gpsArrow.renderer != null) {
			gpsArrow.renderer.material.color = ColorPicker.getColorFrom255(r, g, b);
		}
	}

	public void startGps(GameObject targetObject) {
		target = targetObject.transform;
		gpsArrow.gameObject.SetActive(true);
		pointArrow();
	}

	public void stopGps() {
		target = null;
		gpsArrow.gameObject.SetActive(false);
	}

	private void pointArrow() {
		Vector3 carPosition = Management.Instance.vehicleManager.playerVehicle.playerPoint.position;
		gpsArrow.position = new Vector3(carPosition.x, carPosition.y + arrowHeight, carPosition.z);

		float x = target.position.x - carPosition.x;
		float z = target.position.z - carPosition.z;
		if (x != 0 || z != 0) {
			gpsArrow.rotation = Quaternion.Euler(0, Mathf.Atan2(x, z) * Mathf.Rad2Deg, 0);
		}
	}

	public override void reset() {
		base.reset();
		stopGps();
	}
}
