/*
 * Polled each frame instead of event-driven; ends the game when an active taxi mission has failed.
 */
using UnityEngine;

public class GameEnd_TimeIsUpTaxi : GameEnd
{
	public override void updateGameEnd ()
	{
		if (Management.Instance.taxiCustomerManager.isActive && Management.Instance.taxiCustomerManager.isMissionFailed)
		{
			endGame(true);
		}
	}
}
