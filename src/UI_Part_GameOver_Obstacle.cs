/*
 * Sets this part's play mode to OBSTACLE in Awake, replacing any inspector value.
 */
using UnityEngine;

public class UI_Part_GameOver_Obstacle : UI_GameOverPart {
    private void Awake() {
        gamePlayMode = GamePlayModes.Mode.OBSTACLE;
    }
}
