/*
 * Wraps the Themes.Type enum of theme identifiers.
 */
using UnityEngine;
using System;

public class Themes {
	
	public enum Type 
	{ 
		NONE,
		WHITE,
		CARBON, 
		DARK_CARBON,
		TAXI_YELLOW,
		NEON_BLUE,
		ORANGE
	};
}
