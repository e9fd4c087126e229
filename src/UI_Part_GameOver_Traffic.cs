/*
 * Sets the mode to TRAFFIC in Awake; its empty updateUI makes refreshes do nothing.
 */
using UnityEngine;

public class UI_Part_GameOver_Traffic : UI_GameOverPart
{
    private void Awake() {
        gamePlayMode = GamePlayModes.Mode.TRAFFIC;
    }

    public override void updateUI() {

    }
}
