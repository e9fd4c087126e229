/*
 * Tracks the player car's speed, best speed, distance, gear label, drift time and air time each
 * time updateVehicle runs, and writes best speed and distance into the shared game data. Drift and
 * air phases raise static events when they end, so every subscriber hears from every instance.
 * setUp must run before updateVehicle, because it caches the CarControl, CarTelemetry, CarSound
 * and CarVisuals components that the updates read. Position resets freeze the rigidbody as
 * kinematic and disable CarControl; for the normal reset a one-second coroutine restores physics,
 * and reset() restores it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VehicleAttachment: MonoBehaviour
{
	//*********************** delegate ***********************
	public delegate void VehicleManagerEventHandler(float seconds);
	public static event VehicleManagerEventHandler onDriftCompleted;

	public delegate void VehicleManagerEventHandlerAir(float seconds);
	public static event VehicleManagerEventHandlerAir onAirCompleted;
	//*********************** VARIABLES ***********************
	public Transform playerPoint;

	public float speed;
	public float distance;
	public string gear;

	public bool isDriftTimeActive;
	public float driftTime;

	public bool isAirTimeActive;
	public float airTime;

	public float bestDriftTime;
	public float bestAirTime;
	/// <summary>
	/// Because best speed starts at 150, it reaches the game data only once the car passes 150.
	/// reset() sets it to 0, so after that any positive speed is written.
	/// </summary>
	public float bestSpeed = BEST_SPEED_START;
	public const float BEST_SPEED_START = 150;

	private float currentTimer;
	private float timer;
	private float timerSecondForDistance;
	private float timerForDrift;
	public float maxSpeedCanBeDone;

	public Rigidbody rBody;

	[HideInInspector]
	public GameObject audioParentObject;
	[HideInInspector]
	public CarControl carControl;
	[HideInInspector]
	public CarSound carSound;
	private CarTelemetry carTelemetry;
	private CarVisuals carVisuals;

	public bool isWaitingForPhysicReset;
	public bool isWaitingForPhysicGarageReset;
	private IEnumerator physicResetRoutine;

	//*********************** monobehaviour ***********************

	void Awake() {
		carControl = gameObject.GetComponent<CarControl>();

		if( Application.platform == RuntimePlatform.Android) {

		}else if (Application.platform == RuntimePlatform.IPhonePlayer) {

        }
	}

	//*********************** instance methods ***********************

	public void setUp() {
		carControl = gameObject.GetComponent<CarControl>();
		carTelemetry = gameObject.GetComponent<CarTelemetry>();
		carSound = gameObject.GetComponent<CarSound>();
		carVisuals = gameObject.GetComponent<CarVisuals>();

		rBody = gameObject.GetComponent<Rigidbody>();

		// Example: a motorPerformancePeak of 8 gives 200.
		maxSpeedCanBeDone = carControl.motorPerformancePeak * 25;
	}

	public void updateVehicle() {
		updateTelemetry();

		if (isDriftTimeActive) {
			updateDriftTime();
		}
		if (isAirTimeActive) {
			updateAirTime();
		}
		
    	updateTimers();
    }

    private void updateTelemetry() {
    	speed = carTelemetry.speed;

    	if (speed > bestSpeed) {
    		bestSpeed = speed;
    		DataCenter.Instance.gameData.currentBestSpeed = (int)bestSpeed;
    	}
    	
    	// Runs once the timer passes one second and adds a single speed sample divided by 1800;
    	// for example, speed 90 adds 0.05. The timer then restarts at 0, dropping any overshoot,
    	// and it keeps growing while the car stands still.
    	if (timerSecondForDistance > 1 && speed > 0) {
    		distance += carTelemetry.speed / 1800;
    		DataCenter.Instance.gameData.currentDistance = distance;
    		timerSecondForDistance = 0;
    	}

    	// Positive gears show their number, 0 shows N, and negative gears show R.
    	if (carSound.currentGear > 0) {
			gear = "" + carSound.currentGear;
		}else if (carSound.currentGear == 0) {
			gear = "N";
		}else {
			gear = "R";
		}
    }

    private void updateDriftTime() {
    	if (carVisuals.isDrifting) {
			timerForDrift = timerForDrift + Time.deltaTime;
			driftTime = timerForDrift;

			if (bestDriftTime < timerForDrift) {
				bestDriftTime = timerForDrift;
			}
		}else {
			// Drifts shorter than 1.1 s end silently. driftTime keeps the last drift's length
			// after the timer clears.
			if (timerForDrift >= 1.1f) {
				if (onDriftCompleted != null) {
					onDriftCompleted(driftTime);
				}else {
					log("No drift subscribers");
				}
			}			 
			timerForDrift = 0;
		}
    }

    private void updateAirTime() {
    	if (!carControl.isGrounded) {
			airTime = airTime + Time.deltaTime;

			if (airTime > bestAirTime) {
				bestAirTime = airTime;
			}
		}else {
			// There is no minimum here: the event fires on every grounded update, with 0 after the
			// first landing frame, so subscribers must accept zero.
			if (onAirCompleted != null) {
				onAirCompleted(airTime);
			}else {
				log("No air subscribers");
			}
			airTime = 0;
		}
    }

    private void updateTimers() {
    	timer += Time.deltaTime;
    	timerSecondForDistance += Time.deltaTime;
    }

	public void setSounds(bool active) {
		audioParentObject.SetActive(active);
        carSound.enabled = active;
	}

	public void resetVehiclePosition(Vector3 startPosition, Vector3 startRotation) {	
		transform.rotation = Quaternion.Euler(startRotation);
		transform.position = startPosition;

		// While a reset wait is pending, later calls only move the transform and leave the frozen
		// physics and the running coroutine alone.
		if (!isWaitingForPhysicReset) {
			carControl.WheelFL.getWheelCollider().steerAngle = 0;
			carControl.WheelFR.getWheelCollider().steerAngle = 0;
			carControl.reset();

			carControl.motorInput = 0;
			carControl.brakeInput = 1;
			carControl.WheelFL.getWheelCollider().brakeTorque = Mathf.Infinity;
			carControl.WheelFR.getWheelCollider().brakeTorque = Mathf.Infinity;
			carControl.WheelRL.getWheelCollider().brakeTorque = Mathf.Infinity;
			carControl.WheelRR.getWheelCollider().brakeTorque = Mathf.Infinity;
			carControl.WheelFL.getWheelCollider().steerAngle = 0;
			carControl.WheelFR.getWheelCollider().steerAngle = 0;

			carControl.enabled = false;
			// Velocities are zeroed only on a non-kinematic body. The body is then made kinematic
			// without gravity, so physics does not move the pose set next until the coroutine
			// re-enables it.
			if(!rigidbody.isKinematic) {
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
			}

			rigidbody.useGravity = false;
			rigidbody.isKinematic = true;

			transform.rotation = Quaternion.Euler(startRotation);
			transform.position = startPosition;

			StartCoroutine(physicResetRoutine = waitPhysicReset());
		}
	}

	public void resetVehiclePositionForGarage(Vector3 startPosition, Vector3 startRotation, Car carSelectedForGarage, Transform tyresFront) {
		transform.rotation = Quaternion.Euler(startRotation);
		transform.position = startPosition;

		// No coroutine starts here, so the car stays kinematic with CarControl disabled until
		// reset() or another caller restores them.
		if (!isWaitingForPhysicGarageReset) {
			carControl.WheelFL.getWheelCollider().steerAngle = 0;
			carControl.WheelFR.getWheelCollider().steerAngle = 0;
			carControl.reset();

			carControl.motorInput = 0;
			carControl.brakeInput = 1;
			carControl.WheelFL.getWheelCollider().brakeTorque = Mathf.Infinity;
			carControl.WheelFR.getWheelCollider().brakeTorque = Mathf.Infinity;
			carControl.WheelRL.getWheelCollider().brakeTorque = Mathf.Infinity;
			carControl.WheelRR.getWheelCollider().brakeTorque = Mathf.Infinity;
			carControl.WheelFL.getWheelCollider().steerAngle = 0;
			carControl.WheelFR.getWheelCollider().steerAngle = 0;

			carControl.enabled = false;
			if(!rigidbody.isKinematic) {
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
			}

			rigidbody.useGravity = false;
			rigidbody.isKinematic = true;

			transform.rotation = Quaternion.Euler(startRotation);
			transform.position = startPosition;
		}
	}

	public void resetVehicle() {
		// Respawns the car one unit over on x and z and three units up, upright with zero
		// rotation.
		resetVehiclePosition(new Vector3(transform.position.x + 1, transform.position.y + 3, transform.position.z + 1),
            	new Vector3(0, 0, 0));
	}

	private IEnumerator waitPhysicReset() {
		// The flag blocks re-entry into the freeze branch of resetVehiclePosition during the
		// one-second wait.
		isWaitingForPhysicReset = true;
		yield return new WaitForSeconds(1);
		isWaitingForPhysicReset = false;
		rigidbody.useGravity = true;
		rigidbody.isKinematic = false;
		carControl.enabled = true;
	}

	private IEnumerator waitPhysicResetForGarage(Car carSelectedForGarage, Transform tyresFront) {
		isWaitingForPhysicGarageReset = true;
		yield return new WaitForSeconds(1);
		rigidbody.useGravity = true;
		rigidbody.isKinematic = false;
		carControl.enabled = true;
	}

	public void reset() {
		timer = 0;
		timerSecondForDistance = 0;
		timerForDrift = 0;
		speed = 0;
		distance = 0;
		gear = "N";

		isDriftTimeActive = false;
		driftTime = 0;
	
		isAirTimeActive = false;
		airTime = 0;

		bestSpeed = 0;
		bestDriftTime = 0;
		bestAirTime = 0;
	
		// Stops any pending reset wait and restores physics directly, since the coroutine's own
		// restore would no longer run.
		StopCoroutine(physicResetRoutine);

		isWaitingForPhysicReset = false;
		rigidbody.useGravity = true;
		rigidbody.isKinematic = false;
		carControl.enabled = true;

		
	}

	private void log(string info) {
    	MasterDebug.log("PlayerVehicle " + info);
    }
}
