/*
 * Ends the game on any hard crash, whatever its counter, while subscribed to the hard-crash event.
 */
using UnityEngine;

public class GameEnd_HardCrash : GameEnd
{
	public override void subscribeEvents()
	{
		Detector_HardCrash.onObjectHardCrashed += hardCrash;
	}
	
	public override void unsubscribeEvents()
	{
		Detector_HardCrash.onObjectHardCrashed -= hardCrash;
	}
	
	
	public void hardCrash(GameObject crasher, GameObject crashedObject, int crashCounter)
	{
		endGame(true);
	}
}
