// Stand-in for the vehicle physics plug-in's wheel component, plain: it only hands out the
// WheelCollider on its object (added if the object has none); CarControl does not read it.
using UnityEngine;

public class CarWheel : MonoBehaviour
{
	WheelCollider wheelCollider;

	public WheelCollider getWheelCollider()
	{
		if (wheelCollider == null) wheelCollider = GetComponent<WheelCollider>() ?? gameObject.AddComponent<WheelCollider>();
		return wheelCollider;
	}
}
