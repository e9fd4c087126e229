using UnityEngine;

/// <summary>
/// Main UI class. Holds the UI sub-managers (set on the object) and switches between the MENU and GAME_PLAY
/// screens. Use from anywhere as UI_MainManager.Instance.
/// </summary>
public class UI_MainManager : MonoBehaviour
{
    [Header("UI Managers")]
    public UI_ScreenManager uiScreenManager;
    public UI_MenuManager uiMenuManager;
    public UI_NotificationManager uiNotificationManager;
    public UI_GamePlayManager uiGamePlayManager;
    public UI_ButtonManager uiButtonManager;

    #region Singleton
    private static UI_MainManager mInstance = null;

    /// <summary>
    /// The one in the scene; there is no UI without the scene's objects, so none is created.
    /// </summary>
    public static UI_MainManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = GameObject.FindObjectOfType(typeof(UI_MainManager)) as UI_MainManager;
            }
            return mInstance;
        }
    }
    #endregion

    /// <summary>
    /// Sets up every sub-manager; screens and menus end up hidden until setMenu or setGamePlay.
    /// </summary>
    public void setUp()
    {
        uiScreenManager.setUpInitials();
        uiMenuManager.setUpInitials();
        uiNotificationManager.setUpInitials();
        uiGamePlayManager.setUpInitials();
        uiButtonManager.setUpInitials();

        log("UI set up");
    }

    /// <summary>
    /// Shows the MENU screen (only when it is not on already, so its opened event fires once), then the menu.
    /// </summary>
    public void setMenu(UI_Menus.Menu menuType)
    {
        if (uiScreenManager.currentScreen != UI_Screens.Screen.MENU)
        {
            uiScreenManager.setScreen(UI_Screens.Screen.MENU);
        }

        uiMenuManager.setMenu(menuType);
    }

    /// <summary>
    /// Shows the GAME_PLAY screen and leaves the menus. A new run (isResume false) sets up and shows the parts
    /// its mode picked; a resumed run keeps its parts as they are.
    /// </summary>
    public void setGamePlay(bool isResume)
    {
        uiScreenManager.setScreen(UI_Screens.Screen.GAME_PLAY);
        uiMenuManager.setGamePlay();

        if (!isResume)
        {
            uiGamePlayManager.showUIGamePlayParts();
        }
    }

    /// <summary>
    /// Shows the GAME_OVER menu with the part of the mode just played, and only that one. The part is set again
    /// here, since closing the GAME_OVER menu (as a restart from it does) clears the part the mode set while it
    /// was set up, and a run left without a game over (home, restart from pause) leaves its own part marked.
    /// </summary>
    public void setGameOver()
    {
        setMenu(UI_Menus.Menu.GAME_OVER);

        GamePlayModes.Mode gamePlayMode = Management.Instance.gamePlayModeManager.lastPlayedMode;
        UI_Menu_GameOver uiMenuGameOver = getGameOverMenu();
        bool hasPart = false;

        for (int i = 0; i < uiMenuGameOver.uiGameOverPartList.Length; i++)
        {
            UI_GameOverPart part = uiMenuGameOver.uiGameOverPartList[i];
            if (part.gamePlayMode == gamePlayMode)
            {
                hasPart = true;
            }
            else if (uiMenuGameOver.activeUiGameOverPartList.Remove(part))
            {
                part.setActivePart(false);
                NGUITools.SetActive(part.gameObject, false);
            }
        }

        if (hasPart)
        {
            uiMenuManager.setGameOverPart(gamePlayMode);
        }
    }

    /// <summary>
    /// Called when a run stops: hides the play parts and forgets the picks. Screens and menus stay as they are.
    /// </summary>
    public void reset()
    {
        uiGamePlayManager.reset();
    }

    private UI_Menu_GameOver getGameOverMenu()
    {
        for (int i = 0; i < uiMenuManager.uiMenuList.Length; i++)
        {
            UI_Menu_GameOver uiMenuGameOver = uiMenuManager.uiMenuList[i] as UI_Menu_GameOver;
            if (uiMenuGameOver != null) return uiMenuGameOver;
        }

        return null;
    }

    public void log(string info)
    {
        MasterDebug.log("UI_MainManager: " + info);
    }
}
