/*
 * Keeps the set of game-end conditions currently in force and drives them. setUpInitials and reset
 * prepare every end and then switch them all off. useGameEnd turns one on by adding it to the
 * active list, subscribing its events and showing its object. Each frame updateManager polls every
 * active end that is not also in the paused list. Pausing, which god mode also uses, hides and
 * unsubscribes an end while keeping it in the active list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameEndManager : GamePlayManager
{
	public bool godMode = false;
	
	public GameEnd[] gameEndsList;
	
	public List<GameEnd> activeGameEndsList;
	public List<GameEnd> pausedGameEndsList;
	
	
	protected override void updateManager ()
	{
		// Each active end is looked up by reference in the paused list, so a paused end gets no
		// per-frame update while still counting as in use.
		for (int i = 0; i < activeGameEndsList.Count; i++)
		{
			if (!pausedGameEndsList.Contains(activeGameEndsList[i]))
			{
				activeGameEndsList[i].updateGameEnd();
			}
		}
	}
	
	public void useGameEnd(GameEnds.End endType)
	{
		setActiveGameEnd(endType, true);
	}
	
	private void setActiveGameEnd(GameEnds.End endType, bool active)
	{
		GameEnd gameEnd = getGameEnd(endType);
		
		if (active)
		{
			// Adding only when absent means a repeated call neither duplicates the entry nor
			// subscribes the same handlers twice.
			if (!activeGameEndsList.Contains(gameEnd))
			{
				activeGameEndsList.Add(gameEnd);
				gameEnd.subscribeEvents();
			}
		}
		else
		{
			if (activeGameEndsList.Contains(gameEnd))
			{
				activeGameEndsList.Remove(gameEnd);
				gameEnd.unsubscribeEvents();
			}
		}
		
		gameEnd.gameObject.SetActive(active);
	}
	
	private void setActiveGameEnds(bool active)
	{
		for (int i = 0; i < gameEndsList.Length; i++)
		{
			setActiveGameEnd(gameEndsList[i].gameEndType, active);
		}
	}
	
	/// <summary>
	/// Pausing hides the object, records it and drops its event subscriptions and per-frame update;
	/// the end stays in the active list, and resuming subscribes it again.
	/// </summary>
	public void pauseGameEnd(GameEnds.End endType, bool pause)
	{
		GameEnd gameEnd = getGameEnd(endType);
		
		if (activeGameEndsList.Contains(gameEnd))
		{
			if (pause)
			{
				gameEnd.gameObject.SetActive(false);
				
				if (!pausedGameEndsList.Contains(gameEnd))
				{
					pausedGameEndsList.Add(gameEnd);
					gameEnd.unsubscribeEvents();
				}
			}	
			else
			{
				gameEnd.gameObject.SetActive(true);
				
				if (pausedGameEndsList.Contains(gameEnd))
				{
					pausedGameEndsList.Remove(gameEnd);
					gameEnd.subscribeEvents();
				}
			}	
		}
	}
	
	/// <summary>
	/// True pauses every end in use, false resumes them.
	/// </summary>
	public void goGodMode (bool godMode)
	{
		this.godMode = godMode;
		
		for (int i = 0; i < gameEndsList.Length; i++)
		{
			pauseGameEnd(gameEndsList[i].gameEndType, godMode);
		}
	}
	
	
	private GameEnd getGameEnd(GameEnds.End endType)
	{
		GameEnd gameEnd = null;
		
		// Scans the whole array, so with duplicate types the last match wins; no match logs and
		// returns null.
		for (int i = 0; i < gameEndsList.Length; i++)
		{
			if (gameEndsList[i].gameEndType == endType)
			{
				gameEnd = gameEndsList[i];
			}
		}
		
		if (gameEnd == null)
		{
			log("NULL game end: " + endType.ToString() + ". Please set game end , and check all other ends");
		}
		
		return gameEnd;
	}

	
	
	
	
	
	// Setting up
	public override void setUpInitials ()
	{
		base.setUpInitials ();
		
		activeGameEndsList = new List<GameEnd>();
		pausedGameEndsList = new List<GameEnd>();
		
		for (int i = 0; i < gameEndsList.Length; i++)
		{
			gameEndsList[i].setUpInitials();
		}
		
		setActiveGameEnds(false);
	}
	
	
	
	
	
	// Reset
	public override void reset ()
	{
		base.reset ();
		
		// setActiveGameEnds below only unsubscribes ends found in the active list, which is empty
		// after these Clear calls, so the explicit unsubscribe in the loop is what drops every
		// handler.
		activeGameEndsList.Clear();
		pausedGameEndsList.Clear();
		
		for (int i = 0; i < gameEndsList.Length; i++)
		{
			gameEndsList[i].unsubscribeEvents();
			gameEndsList[i].reset();
		}
		
		setActiveGameEnds(false);
	}
	
	
	
	
	
	// Log
	private void log(string info)
	{
		MasterDebug.log("GameEndManager: " + info);
	}
}
