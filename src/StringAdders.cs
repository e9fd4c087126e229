/*
 * Unit suffixes, each with a leading space, to append after numbers.
 */
using UnityEngine;

public class StringAdders {

	public const string km = " km";
	public const string sec = " sec";
	public const string kph = " kph";
}
