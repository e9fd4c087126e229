/*
 * Ends the game once a reported crash count passes the player's allowance.
 */
using UnityEngine;

public class GameEnd_Crash : GameEnd
{
	public override void subscribeEvents()
	{
		Detector_Crash.onObjectCrashed += crash;
	}
	
	public override void unsubscribeEvents()
	{
		Detector_Crash.onObjectCrashed -= crash;
	}
	
	
	public void crash(GameObject crasher, GameObject crashedObject, int crashCounter)
	{
		// Strictly greater: with an allowance of 3, a counter of 3 is ignored and 4 ends the game.
		if (crashCounter > DataCenter.Instance.playerData.playerCrashAllowance)
		{
			endGame(true);
		}
	}
}
