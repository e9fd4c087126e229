/*
 * Drives the player vehicle through the GamePlayManager lifecycle: setUpInitials caches the
 * vehicle's components, each manager update advances its telemetry, and reset clears it after the
 * base reset.
 */
using UnityEngine;

public class VehicleManager : GamePlayManager 
{
	//*********************** VARIABLES ***********************
	public VehicleAttachment playerVehicle;

	//*********************** instance methods ***********************

	public override void setUpInitials() {
		base.setUpInitials();
		playerVehicle.setUp();
	}

	protected override void updateManager() {
		playerVehicle.updateVehicle();
	}

	public void setActiveMainPlayer(bool active) {
		playerVehicle.gameObject.SetActive(active);
	}

	public override void reset() {
		base.reset();
		playerVehicle.reset();
	}
}
