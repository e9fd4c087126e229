/*
 * Tracks the current and previous game state and sets Time.timeScale for each: 1 for RUN and 0 for
 * NONE, PAUSE and STOP. WAIT_STOP changes nothing.
 */
using UnityEngine;

public class GameStateManager : GameManager 
{
	public GameStates.State currentState;
	public GameStates.State previousState;

	
	public void setGameState(GameStates.State state)
	{
		switch(state)
		{
			case GameStates.State.NONE:
				doNone (state);
				break;			
			case GameStates.State.RUN:
				doRun (state);
				break;	
			case GameStates.State.PAUSE:
				doPause (state);
				break;	
			case GameStates.State.STOP:
				doStop (state);
				break;	
			case GameStates.State.WAIT_STOP:
				doWaitStop (state);
				break;	
			default:
				// A value outside the listed states falls back to NONE.
				doNone (GameStates.State.NONE);
				break;
		}
	}

	private void doNone(GameStates.State state)
	{
		Time.timeScale = 0;
		// doCommons assigns previousState again with the same value.
		previousState = currentState;
	
		doCommons(state);
	}

	private void doRun(GameStates.State state)
	{

		Time.timeScale =  1;
		previousState = currentState;
	
		doCommons(state);
	}

	private void doPause(GameStates.State state)
	{
		Time.timeScale = 0;
		previousState = currentState;
	
		doCommons(state);
	}

	private void doStop(GameStates.State state)
	{

		// Unlike the other handlers, this one leaves previousState to doCommons.
		Time.timeScale = 0;

		doCommons (state);
	}

	/// <summary>
	/// No time-scale or state change, so currentState stays as it was.
	/// </summary>
	private void doWaitStop(GameStates.State state)
	{
	}
		


	private void doCommons(GameStates.State state){
		previousState = currentState;

		currentState = state;

		log ("State changed >> " + previousState.ToString () + " to " + currentState.ToString ());
	}

	public override void reset()
	{
		base.reset ();

		currentState = GameStates.State.NONE;
		previousState = GameStates.State.NONE;
	}

	private void log(string info)
	{
		MasterDebug.log(this.GetType() + ": " + info);
	}

}
