using UnityEngine;

/// <summary>
/// The on-screen steering wheel; this component sits on the wheel's UI object, which gets the
/// presses and drags. A drag turns the wheel by its x movement, up to wheelAngleMax each way; let
/// go, it returns to centre while the manager is active.
/// </summary>
public class VehicleSteerWheelInput : InputGamePlayManager {

	public float wheelAngleMax = 500;
	public float wheelAngle;
	public bool isWheelPressing;
	/// <summary>
	/// How many full locks per second the wheel turns back when let go.
	/// </summary>
	public float returnSpeed = 4;

	public float wheelAngleScaledToOne {
		get {
			if (wheelAngleMax <= 0) return 0;
			return wheelAngle / wheelAngleMax;
		}
	}

	void OnPress(bool pressed) {
		isWheelPressing = pressed;
	}

	void OnDrag(Vector2 delta) {
		setWheelAngle(wheelAngle + delta.x);
	}

	protected override void updateManager() {
		if (!isWheelPressing && wheelAngle != 0) {
			float step = wheelAngleMax * returnSpeed * Time.deltaTime;
			if (Mathf.Abs(wheelAngle) <= step) {
				setWheelAngle(0);
			}else if (wheelAngle > 0) {
				setWheelAngle(wheelAngle - step);
			}else {
				setWheelAngle(wheelAngle + step);
			}
		}
	}

	/// <summary>
	/// Positive is to the right, which turns the wheel clockwise on screen.
	/// </summary>
	private void setWheelAngle(float angle) {
		wheelAngle = Mathf.Clamp(angle, -wheelAngleMax, wheelAngleMax);
		transform.localRotation = Quaternion.Euler(0, 0, -wheelAngle);
	}

	public override void reset() {
		base.reset();
		isWheelPressing = false;
		setWheelAngle(0);
	}
}
