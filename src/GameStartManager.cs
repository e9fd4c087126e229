/*
 * Starts, restarts, pauses and stops runs. Each start first stops the previous run, then sets up
 * the mode, resets the data and sets the game state. A stop halts this object's coroutines, sets
 * STOP, stops the managers, resets the UI and saves.
 */
using UnityEngine;

public class GameStartManager : GameManager 
{	
	public GameStateManager gameStateManager;
	public float gameStartMotion = 1.2f;
	
	public void startGame(GamePlayModes.Mode modeType)
	{
		// Stopping first clears and saves any earlier run before the new mode is set up.
		stopGame(false);

		Management.Instance.gamePlayModeManager.setUpGamePlayMode (modeType);

		// The data is reset after mode setup; the mode's own setup does not touch the current run
		// values.
		DataCenter.Instance.resetForNewGame ();

		UI_MainManager.Instance.setGamePlay (false);

		gameStateManager.setGameState (GameStates.State.RUN);

		log("-- GAME STARTED: " + modeType.ToString());		
	}

	public void restartGame()
	{
		// Uses lastPlayedMode because currentMode can be reset to NONE between runs.
		startGame (Management.Instance.gamePlayModeManager.lastPlayedMode);

		log("-- GAME RESTARTED: " +  Management.Instance.gamePlayModeManager.currentMode.ToString());			
	}

	public void pauseGame(bool pause)
	{
		if(pause)
        {
			gameStateManager.setGameState (GameStates.State.PAUSE);
		}
        else
		{
			// On resume the UI is restored, time runs again, and a slow-motion ease-in of
			// gameStartMotion follows.
			UI_MainManager.Instance.setGamePlay (true);
			gameStateManager.setGameState (GameStates.State.RUN);

			Management.Instance.timeManager.startSlowMotion (gameStartMotion);
		}

		// Managers are paused or resumed in both branches, after the state has changed.
		Management.Instance.pauseGamePlayManagers (pause);	

		log("-- GAME PAUSE: " + pause.ToString());			
	}

	public void stopGame(bool gameOver)
	{
		log("Warning: Stopping all coroutines!");
		// StopAllCoroutines affects only coroutines started on this MonoBehaviour.
		StopAllCoroutines();

		gameStateManager.setGameState (GameStates.State.STOP);
		Management.Instance.stopManagers ();
		UI_MainManager.Instance.reset ();

		if(gameOver)
		{
			UI_MainManager.Instance.setGameOver();
		}

		// Saves on every stop, including the one at the start of each new game.
		DataCenter.Instance.save();

		log("-- GAME STOPPED / RESET");
	}
		
	public void setGameState(GameStates.State state)
	{
		gameStateManager.setGameState (state);
	}

	public override void reset()
	{
		base.reset ();

		gameStateManager.reset ();
	}

	private void log(string info)
	{
		MasterDebug.log (this.GetType().ToString () + ": " + info);
	}

}
