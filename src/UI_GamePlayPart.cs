using UnityEngine;

/// <summary>
/// A part of the play screen. uiGamePlayPartType is set on the object, since UI_GamePlayManager
/// looks the part up by it before its setUp runs.
/// </summary>
public class UI_GamePlayPart : UI_Part
{
    public UI_GamePlays.Part uiGamePlayPartType;
}
