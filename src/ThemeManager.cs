/*
 * Forwards a theme type to any Theme's setTheme and holds the gameplay theme for callers.
 */
using UnityEngine;

public class ThemeManager : GameManager 
{
	public ThemeGamePlay themeGamePlay;

	// Game play
	public void setTheme (Theme theme, Themes.Type type)
	{
		theme.setTheme (type);
	}	
}
