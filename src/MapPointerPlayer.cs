/*
 * Map marker for the player. It is always active and is placed at the player vehicle's
 * playerPoint.
 */
using UnityEngine;

public class MapPointerPlayer : MapPointer 
{
	public override bool isActive ()
	{
		// Player pointer is always active
		return true;
	}
	
	public override void setUp ()
	{
		if (isActive())
		{
			uiLabel.text = "You hare here";
		}
	}
	
	public override Transform getRealObjectPosition ()
	{
		return Management.Instance.vehicleManager.playerVehicle.playerPoint;
	}
}
