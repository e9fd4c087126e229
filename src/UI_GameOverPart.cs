/*
 * A game-over section tied to one play mode; activating it shows or hides its mainContainer.
 */
using UnityEngine;

public class UI_GameOverPart : UI_Part {
    public GameObject mainContainer;
    public GamePlayModes.Mode gamePlayMode;

    public override void setActivePart(bool active) {
        NGUITools.SetActive(mainContainer, active);
    }
}
