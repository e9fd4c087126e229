/*
 * States of a run; NONE is 0 and is what reset sets.
 */
using UnityEngine;

public class GameStates {

	public enum State
	{
		NONE = 0,
		RUN,
		PAUSE,
		STOP,
		WAIT_STOP
	}

}
