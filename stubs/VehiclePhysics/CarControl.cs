// Stand-in for the vehicle physics plug-in's CarControl component, plain: no wheel or tyre model.
// Each fixed step it turns the inputs that CarMain.SendInputCustom gives it into a speed in km/h
// (signed, negative when reversing), a yaw and a move of the car's transform along its flat forward
// direction. Falling is the car's Rigidbody's job (gravity while not kinematic, resting on the ground
// plane y = 0); the car drives, brakes and steers only while it is grounded there.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	/// <summary>Top speed is motorPerformancePeak * 25 km/h (8 gives 200).</summary>
	public float motorPerformancePeak = 8f;

	public CarWheel WheelFL;
	public CarWheel WheelFR;
	public CarWheel WheelRL;
	public CarWheel WheelRR;

	/// <summary>Throttle, 0..1 forward, 0..-1 reverse.</summary>
	public float motorInput;
	/// <summary>Brake, 0..1.</summary>
	public float brakeInput;
	/// <summary>Steering, -1 (full left) .. 1 (full right).</summary>
	public float steerInput;

	/// <summary>Signed speed along the car's forward direction, km/h.</summary>
	public float speed;
	public bool isGrounded;

	const float SecondsToTopSpeed = 8f;   // at full throttle
	const float ReverseTopShare = 0.25f;  // reverse top speed, as a share of the forward one
	const float BrakeRate = 120f;         // km/h per second at full brake
	const float CoastRate = 8f;           // km/h per second with no throttle
	const float MaxYawRate = 75f;         // degrees per second at full lock
	const float FullTurnSpeed = 40f;      // km/h at which the yaw rate reaches MaxYawRate
	const float GroundTolerance = 0.05f;

	public float topSpeed { get { return motorPerformancePeak * 25f; } }

	void FixedUpdate()
	{
		float dt = Time.fixedDeltaTime;
		isGrounded = transform.position.y <= GroundTolerance;
		if (isGrounded) {
			float accel = topSpeed / SecondsToTopSpeed * Mathf.Abs(motorInput) * dt;
			if (motorInput > 0f) {
				speed = speed < 0f ? Mathf.MoveTowards(speed, 0f, BrakeRate * motorInput * dt) : Mathf.Min(speed + accel, topSpeed);
			} else if (motorInput < 0f) {
				speed = speed > 0f ? Mathf.MoveTowards(speed, 0f, BrakeRate * -motorInput * dt) : Mathf.Max(speed - accel, -topSpeed * ReverseTopShare);
			} else {
				speed = Mathf.MoveTowards(speed, 0f, CoastRate * dt);
			}
			speed = Mathf.MoveTowards(speed, 0f, BrakeRate * Mathf.Clamp01(brakeInput) * dt);

			// Turning grows with speed up to FullTurnSpeed; backing up turns the other way, as a car does.
			float yaw = Mathf.Clamp(steerInput, -1f, 1f) * MaxYawRate * Mathf.Clamp(speed / FullTurnSpeed, -1f, 1f) * dt;
			if (yaw != 0f) transform.rotation = Quaternion.Euler(0f, yaw, 0f) * transform.rotation;
		}
		Vector3 forward = transform.forward;
		forward.y = 0f;
		if (speed != 0f && forward.sqrMagnitude > 0f) transform.position += forward.normalized * (speed / 3.6f * dt);
	}

	/// <summary>Stops the car and clears its inputs.</summary>
	public void reset()
	{
		speed = 0f;
		motorInput = 0f;
		brakeInput = 0f;
		steerInput = 0f;
	}
}
