/*
 * Menu identifiers; RewardManager rechecks rewards whenever HOME or REWARDS opens.
 */
using UnityEngine;

public class UI_Menus{

	public enum Menu{
		NONE,
		HOME,
		SETTINGS,
		PAUSE,
		LEVELS,		
		GAME_OVER,
		GAME_WIN,
		MAP,
		GARAGE,
		STORE,
		HELP,
		CREDITS,
		REWARDS,
		TEST,
		TRY_GAMES,
		PROMO
	}
}
