/*
 * Names the HUD parts; each part stores its own value in uiGamePlayPartType during setUp.
 */
using UnityEngine;

public class UI_GamePlays  {
	
	public enum Part {
		NONE,
		TELEMETRY,
		PLAYER,
		VEHICLE_CONTROLS,
		TAXI,
		DRIFT,
		MENU_BUTTONS,
		FREE,
		QUEST_INFO,
		NEAR_MISS,
		CHALLANGE_COMMONS,
	}
}
