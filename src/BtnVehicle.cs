using UnityEngine;

/// <summary>
/// A driving button (gas, brake, reverse, left, right): held down, it sets the matching flag and
/// value of VehicleInput through its UI control methods; let go or reset, it clears them.
/// </summary>
public class BtnVehicle : MonoBehaviour {

	public enum Control { GAS, BRAKE, REVERSE, LEFT, RIGHT };

	public Control control;
	public bool isPressed;

	void OnPress(bool pressed) {
		isPressed = pressed;
		VehicleInput input = Management.Instance.vehicleInput;

		switch (control) {
		case Control.GAS:
			input.isSteerButtonGasPressing = pressed;
			// Letting go of one motor button leaves the other one working if it is still held.
			input.setMotorEngine(pressed ? 1 : (input.isSteerButtonReversePressing ? -1 : 0));
			break;
		case Control.REVERSE:
			input.isSteerButtonReversePressing = pressed;
			input.setMotorEngine(pressed ? -1 : (input.isSteerButtonGasPressing ? 1 : 0));
			break;
		case Control.BRAKE:
			input.isBreakButtonPressing = pressed;
			input.setHandBrake(pressed ? 1 : 0);
			break;
		case Control.LEFT:
			input.isSteerButtonLeftPressing = pressed;
			input.setSteerWheel(pressed ? -1 : (input.isSteerButtonRightPressing ? 1 : 0));
			break;
		case Control.RIGHT:
			input.isSteerButtonRightPressing = pressed;
			input.setSteerWheel(pressed ? 1 : (input.isSteerButtonLeftPressing ? -1 : 0));
			break;
		}
	}

	public void reset() {
		if (isPressed) {
			OnPress(false);
		}
	}
}
