/*
 * Opens the inspector-chosen menu when clicked and pauses the game first if the game-play screen
 * is current. Afterwards it counts PAUSE and HOME clicks in app analytics.
 */
using UnityEngine;

public class BtnMenu : MonoBehaviour
{
    public UI_Menus.Menu menuType;

    void OnClick() {
        // The pause happens before setMenu and only during game play; on any other screen the menu
        // just opens.
        if (UI_MainManager.Instance.uiScreenManager.currentScreen == UI_Screens.Screen.GAME_PLAY) {
            Management.Instance.gameStartManager.pauseGame(true);
            UI_MainManager.Instance.setMenu(menuType);
        }
        else
            UI_MainManager.Instance.setMenu(menuType);

        // Only PAUSE and HOME menus are counted, and each increments its own universal counter;
        // other menu types record nothing.
        if (menuType == UI_Menus.Menu.PAUSE)
            DataCenter.Instance.appAnalyticsData.increaseCountUniversal(AppAnalyticsData.CountsUniversal.PAUSE_CLICK, false);

        if (menuType == UI_Menus.Menu.HOME)
            DataCenter.Instance.appAnalyticsData.increaseCountUniversal(AppAnalyticsData.CountsUniversal.HOME_CLICK, false);
    }
}
