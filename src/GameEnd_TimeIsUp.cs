/*
 * Ends the game as soon as the time manager reports its countdown completed.
 */
using UnityEngine;

public class GameEnd_TimeIsUp : GameEnd
{
	public override void subscribeEvents()
	{
		TimeManager.onCountDownCompleted += timeIsUp;
	}
	
	public override void unsubscribeEvents()
	{
		TimeManager.onCountDownCompleted -= timeIsUp;
	}
	
	public void timeIsUp()
	{
		endGame(true);
	}
}
