// Stand-in for the vehicle physics plug-in's CarMain input entry, plain: hands the game's inputs to a car.
using UnityEngine;

public static class CarMain
{
	/// <summary>
	/// forward and reverse are throttle amounts 0..1 (the game sends one of them, the other 0),
	/// brake 0..1, steer -1..1. The two flags are unused: the game always passes false.
	/// </summary>
	public static void SendInputCustom(CarControl car, bool flag1, bool flag2, float forward, float reverse, float brake, float steer)
	{
		car.motorInput = Mathf.Clamp01(forward) - Mathf.Clamp01(reverse);
		car.brakeInput = brake;
		car.steerInput = steer;
	}
}
