/*
 * Holds only the enumeration naming each kind of game end.
 */
using UnityEngine;

public class GameEnds : MonoBehaviour
{
	public enum End {NONE, CRASH, HARD_CRASH, FALL, BY_USER, TIME_IS_UP, TIME_IS_UP_TAXI}
}
