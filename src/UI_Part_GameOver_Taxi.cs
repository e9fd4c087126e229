/*
 * Sets this part's play mode to TAXI in Awake, replacing any inspector value.
 */
using UnityEngine;

public class UI_Part_GameOver_Taxi : UI_GameOverPart
{
    private void Awake() {
        gamePlayMode = GamePlayModes.Mode.TAXI;
    }
}
