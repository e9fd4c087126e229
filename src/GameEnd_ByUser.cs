/*
 * Ends the game when any of the configured UI buttons is clicked, by hooking a click handler onto
 * each button's listener while this end is active.
 */
using UnityEngine;

public class GameEnd_ByUser : GameEnd
{
	public UIButton[] buttonsThatEndingGameList;
	
	
	public override void subscribeEvents()
	{
		for (int i = 0; i < buttonsThatEndingGameList.Length; i++)
		{
			UIEventListener.Get(buttonsThatEndingGameList[i].gameObject).onClick += endGameManually;
		}
	}
	
	public override void unsubscribeEvents()
	{
		for (int i = 0; i < buttonsThatEndingGameList.Length; i++)
		{
			UIEventListener.Get(buttonsThatEndingGameList[i].gameObject).onClick -= endGameManually;
		}
	}
	
	public void endGameManually(GameObject sender)
	{
		endGame(false);
	}
}
