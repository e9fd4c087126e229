/*
 * Holds one car's shop and handling values as inspector fields, lets the garage show or hide the
 * car's GameObject, and turns some values into bar fractions by fixed divisors.
 */
using UnityEngine;

public class Car : MonoBehaviour 
{
	public CarData.Cars carID;
	public int carListIndex; 

	public GameObject frontTyresDistancePivot;

	public bool isInUse = true;
	public bool isCarLocked = true;
	public int carCost = 100000;
	public string carName = "UnTitled Car";
	public string carText = "Incredible beast ready to conquer";

	public float weight = 1500f;

	public float motorPerformancePeak = 6.5f;
	public float brakeForceFactor = 2f;
	public float forwardWheelFrictionGrip = 1500f;
	public float forwardWheelDrift = 150f;
	public float sidewaysWheelFrictionGrip = 1500f;
	public float sidewaysWheelDrift = 150f; 
	public float engineMaxRPM = 20000;
	public float engineAudioMaxtPitch = 1.75f;

	public void setActiveCar(bool active)
	{
		this.gameObject.SetActive (active);
	}

	public float getProgressBarMotorPerformancePeak()
	{
		// Reads the forward grip, not motorPerformancePeak: the default 1500 / 2250 gives about
		// 0.67.
		return forwardWheelFrictionGrip / 2250f;
	}

	public float getProgressBarBrakeForceFactor()
	{
		// The default factor 2 gives 2 / 11, about 0.18.
		return brakeForceFactor / 11f;
	}

	public float getProgressBarSideWayWheelFrictionGrip()
	{
		// The default grip 1500 gives about 0.67, like the forward grip bar.
		return sidewaysWheelFrictionGrip / 2250f;
	}
}
