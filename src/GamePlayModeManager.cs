/*
 * Owns the list of game-play modes, starts the chosen one, and at game end runs its scoring and
 * resets. currentMode tracks the live mode, and lastPlayedMode is kept for restarts because reset
 * clears only currentMode.
 */
using UnityEngine;

public class GamePlayModeManager : GameManager
{
	public GamePlayModes.Mode currentMode;
	public GamePlayModes.Mode lastPlayedMode;

	public GamePlayMode[] gamePlayModesList;

	public override void setUpInitials ()
	{
		for(int i = 0; i < gamePlayModesList.Length; i++)
		{
			// The common setups get their initials before the mode's own.
			gamePlayModesList[i].setUpInitialsOfCommons();
			gamePlayModesList [i].setUpInitials ();
		}
	}
		

	public void setUpGamePlayMode(GamePlayModes.Mode modeType)
	{
		GamePlayMode mode = getGamePlayMode (modeType);

		mode.setUp ();

		// Both fields are set only after setUp has run.
		currentMode = modeType;
		lastPlayedMode = modeType;
	}


	public void calculateGameEndings()
	{
		GamePlayMode mode = getGamePlayMode (currentMode);

	
		// Special endings run first so that currentScore and currentMoney are set before the
		// common setups add them to the totals.
		mode.calculateSpecialGameEndings ();

		if (mode.commonSetUpList.Length > 0)
		{
			for(int i= 0; i < mode.commonSetUpList.Length; i++)
			{
				mode.commonSetUpList [i].calculateGameEndings ();
			}
		}

		// The mode and its commons reset right after scoring, so the challenge world is hidden
		// again.
		mode.reset ();
		mode.resetCommons ();
	}
		
	/// <summary>
	/// Linear search that returns the first mode with the given type. It logs and returns null when
	/// none matches.
	/// </summary>
	public GamePlayMode getGamePlayMode(GamePlayModes.Mode modeType)
	{
		GamePlayMode foundMode = null;
		for(int i = 0; i < gamePlayModesList.Length; i++)
		{
			if(gamePlayModesList[i].gamePlayModeType == modeType)
			{
				foundMode = gamePlayModesList [i];
				break;
			}
		}

		if(foundMode == null)
		{
			log ("NULL game play mode: " + modeType.ToString() + ". Please set game play mode, and check all other modes");
		}

		return foundMode;
	}

	public override void reset ()
	{
		// lastPlayedMode is kept so that restartGame can still find the mode.
		currentMode = GamePlayModes.Mode.NONE;
	}

	private void log(string info)
	{
		MasterDebug.log (this.GetType().ToString () + ": " + info, true);
	}
}
