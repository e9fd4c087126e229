/*
 * Mode identifiers; NONE is 0 and marks no running mode.
 */
using UnityEngine;

public class GamePlayModes 
{
	public enum Mode
	{
		NONE = 0,
		FREE,
		TRAFFIC,
		TAXI,
		OBSTACLE
	}
}
