// Stand-ins for the vehicle physics plug-in's CarTelemetry, CarSound and CarVisuals components,
// plain: each reads what the game needs from the CarControl on the same object.
using UnityEngine;

public class CarTelemetry : MonoBehaviour
{
	/// <summary>km/h, negative when reversing.</summary>
	public float speed { get { return GetComponent<CarControl>().speed; } }
}

/// <summary>No audio; the game turns it on and off and reads the gear.</summary>
public class CarSound : MonoBehaviour
{
	/// <summary>-1 reversing, 0 standing, else 1..5 by speed (five equal bands up to top speed).</summary>
	public int currentGear {
		get {
			CarControl car = GetComponent<CarControl>();
			if (car.speed < -0.5f) return -1;
			if (car.speed <= 0.5f) return 0;
			return Mathf.Min(5, 1 + (int)(car.speed / (car.topSpeed / 5f)));
		}
	}
}

public class CarVisuals : MonoBehaviour
{
	/// <summary>Hard steering (at least 0.6 of full lock) at 40 km/h or more on the ground.</summary>
	public bool isDrifting {
		get {
			CarControl car = GetComponent<CarControl>();
			return car.isGrounded && Mathf.Abs(car.steerInput) >= 0.6f && Mathf.Abs(car.speed) >= 40f;
		}
	}
}
