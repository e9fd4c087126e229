using UnityEngine;

/// <summary>
/// Screen ids. NONE is the value before any screen has been shown.
/// </summary>
public class UI_Screens
{
    public enum Screen
    {
        NONE,
        MENU,
        GAME_PLAY
    }
}
