/*
 * Turns the chosen control scheme's input into motor, brake and steering values for the player car
 * on each manager update. setUpBeforeRun reads the control and hand type from the settings and
 * starts the steering-wheel or tilt input manager; ARROW starts neither and relies on UI buttons.
 * updateManager computes steering, then motor, then brake, and only then sends all three through
 * CarMain.SendInputCustom, so the values sent are this frame's.
 */
using UnityEngine;

public class VehicleInput : InputGamePlayManager 
{
	//******************** ENUM *********************
	public enum MotorType { NONE = 0, USER_CONTROLLED = 1, NON_STOP = 2};

	//********************* VARIABLES ***********************
	public Settings.ControlType controlType;
	public Settings.HandType handType;
	public MotorType motorType;

	public float steerInput;
	public float steerInputFinal;
	public bool isSteerButtonLeftPressing;
	public bool isSteerButtonRightPressing;

	public float motorInput;
	public float motorInputFinal;
	public bool isSteerButtonGasPressing;
	public bool isSteerButtonReversePressing;

	public float brakeInput;
	public bool isBreakButtonPressing;

	public float steerSpeed = 3;
	public float motorSpeed = 3;

	//*********************** instance methods ***********************

	protected override void setUpBeforeRun() {
		controlType = SettingsManager.Instance.settings.controlType;
		handType = SettingsManager.Instance.settings.handType;

		if (controlType == Settings.ControlType.WHEEL) {
			Management.Instance.startGamePlayManager(Management.Instance.vehicleSteerWheelInput);

		}else if (controlType == Settings.ControlType.ARROW) {

		}else if (controlType == Settings.ControlType.TILT) {
			Management.Instance.startGamePlayManager(Management.Instance.tiltInput);
		}	
	}

	protected override void updateManager() {
		if (controlType == Settings.ControlType.WHEEL) {
			updateWheelControl();
		}else if (controlType == Settings.ControlType.ARROW) {
			updateArrowControl();
		}else if (controlType == Settings.ControlType.TILT) {
			updateTiltControl();
		}

		updateMotor();
		updateBreak();

		updateFinalCalculations();
	}

	public void updateWheelControl() {
		steerInputFinal = Management.Instance.vehicleSteerWheelInput.wheelAngleScaledToOne;		
	}

	public void updateArrowControl() {
		// UI code must set both a pressing flag and steerInput: without a pressing flag,
		// steerInput is cleared here every frame.
		if (!isSteerButtonLeftPressing && !isSteerButtonRightPressing) {
			steerInput = 0;
		}	

		if (steerInput != 0) {
			// With steerSpeed 3 at 0.02 s per frame, holding steerInput 1 adds 0.06 per frame and
			// reaches the clamp at 1 in about 17 frames.
			steerInputFinal = steerInputFinal + steerSpeed * Time.deltaTime * steerInput;
			if (steerInputFinal >= 1) {
				steerInputFinal = 1;
			}else if(steerInputFinal <= -1) {
				steerInputFinal = -1;
			}
		}else if (steerInputFinal != 0) { // steerInput = 0, status not 0;
			// On release, steering returns toward centre at twice that rate, 0.12 per frame in
			// this example, and snaps to 0 once it is within ±0.1.
			if (steerInputFinal > 0) {
				steerInputFinal = steerInputFinal - steerSpeed * 2 * Time.deltaTime;
				if (steerInputFinal < 0.1f) {
					steerInputFinal = 0;
				}
			}else if (steerInputFinal < 0) {
				steerInputFinal = steerInputFinal + steerSpeed * 2 * Time.deltaTime;
				if (steerInputFinal > -0.1f) {
					steerInputFinal = 0;
				}
			}
		}
	}

	public void updateTiltControl() {
		steerInputFinal = Management.Instance.tiltInput.WheelSteerValue;
	}

	public void updateMotor() {
		if (!isSteerButtonGasPressing && !isSteerButtonReversePressing) {
			motorInput = 0;
		}

		// NON_STOP pins full throttle whatever the buttons do, and NONE leaves motorInputFinal at
		// its last value. USER_CONTROLLED ramps and decays exactly like arrow steering, but uses
		// motorSpeed.
		if (motorType == MotorType.NON_STOP) {
			motorInputFinal = 1;
		}else if (motorType == MotorType.USER_CONTROLLED) {
			if (motorInput != 0) {
				motorInputFinal = motorInputFinal + motorSpeed * Time.deltaTime * motorInput;
				if (motorInputFinal >= 1) {
					motorInputFinal = 1;
				}else if(motorInputFinal <= -1) {
					motorInputFinal = -1;
				}
			}else if (motorInputFinal != 0) {
				if (motorInputFinal > 0) {
					motorInputFinal = motorInputFinal - motorSpeed * 2 * Time.deltaTime;
					if (motorInputFinal < 0.1f) {
						motorInputFinal = 0;
					}
				}else if (motorInputFinal < 0) {
					motorInputFinal = motorInputFinal + motorSpeed * 2 * Time.deltaTime;
					if (motorInputFinal > -0.1f) {
						motorInputFinal = 0;
					}
				}
			}
		}
	}

	public void updateBreak() {
		// A brake value from setHandBrake lasts only while isBreakButtonPressing is true.
		if (!isBreakButtonPressing) {
			brakeInput = 0;
		}		
	}

	public void updateFinalCalculations() {
		// A positive motor value is sent as the fourth argument, and a negative one is negated
		// into the fifth; for example, -0.4 is sent as 0.4, with 0 as the fourth.
		if (motorInputFinal > 0) {
			CarMain.SendInputCustom(Management.Instance.vehicleManager.playerVehicle.carControl, false, false, motorInputFinal, 0f, brakeInput, steerInputFinal);
		}else if (motorInputFinal < 0) {
			CarMain.SendInputCustom(Management.Instance.vehicleManager.playerVehicle.carControl, false, false, 0f, motorInputFinal * -1, brakeInput, steerInputFinal);
		}else {
			CarMain.SendInputCustom(Management.Instance.vehicleManager.playerVehicle.carControl, false, false, 0f, 0f, brakeInput, steerInputFinal);
		}
	}

	//PUBLIC FUNCTIONS FOR UI CONTROLS STUFF
	public void setMotorEngine(float value) {
		motorInput = value;
	}

	public void setSteerWheel(float value) {
		steerInput = value;
	}

	public void setHandBrake(float value) {
		brakeInput = value;
	}

	//Public
	public override void reset() {
		// Clears the base state first, then every input value and pressing flag, so nothing
		// carries over into the next run.
		base.reset();
		steerInput = 0;
		steerInputFinal = 0;
		isSteerButtonLeftPressing = false;
        isSteerButtonRightPressing = false;

		motorInput = 0;
		motorInputFinal = 0;
		isSteerButtonGasPressing = false;
        isSteerButtonReversePressing = false;

		brakeInput = 0;
		isBreakButtonPressing = false;
	}
}
