using UnityEngine;

/// <summary>
/// Class manager for UI 3D menu objects. Each menu that has one specific UI pattern, inherit the UI_Menu script, and attach on menu 3d object. Drop the 3d object on uiMenuList array and set your scene buttons commands to inform the UI manager which menu we want to see now.
/// </summary>
public class UI_MenuManager : UI_Manager
{
    [Header("Menu Mangager")]
    public Transform cameraPoint;                   //We can set here a specific point camera, for better visualization of all menus
    public GameObject menuBackground;

    [Header("Menu UI Object")]
    public UI_Menus.Menu currentMenu;               //The current menu for this time frame
    public UI_Menu currentMenuOnScreen;             //Holder for current menu object
    public UI_Menus.Menu previousMenu;              //The previous menu, to can go back and forth
    public UI_Menu[] uiMenuList;                    //List of all menu objects available

    public float timer;
    public float intervalTime = 0.5f;               //How often, the timer upgrades, seconds

    public override void setUpInitials()
    {
        // Each entry's own setUpInitials runs before it is hidden. Lookups return the first entry
        // with a matching uiMenuType, so every type in uiMenuList should appear only once.
        int count = uiMenuList.Length;
        
        for (int i = 0; i < count; i++)
        {
            //Set up each menu and hide him for now
            getUIMenu(uiMenuList[i].uiMenuType).setUpInitials();
            setActiveMenu(uiMenuList[i].uiMenuType, false);
        }
    }

    void Update()
    {
        //After interval, do some payload work from the current menu.
        timer += Time.unscaledDeltaTime;
        // Unscaled time keeps menu updates running while Time.timeScale is zero, for example when
        // the game is paused.
        if (timer >= intervalTime)
        {
            if (currentMenuOnScreen != null)
            {
                currentMenuOnScreen.updateUI();
            }

            // The timer is set to zero rather than reduced by intervalTime, so leftover time is
            // dropped. With 0.5 and a frame that reaches 0.6, the next tick still needs a full 0.5
            // seconds.
            timer = 0; //reset the timer
        }
    }

    public void showMenuBackground(bool active)
    {
        NGUITools.SetActive(menuBackground, active);
    }

    /// <summary>
    /// The old menu is hidden before the new one is shown. previousMenu takes the outgoing menu, so
    /// two calls to setPreviousMenu switch back and forth between the same two menus. Passing the
    /// current menu hides it, shows it again and makes previousMenu equal to it.
    /// </summary>
    public void setMenu(UI_Menus.Menu menuType)
    {
        //Hide current menu
        if (currentMenu != UI_Menus.Menu.NONE) setActiveMenu(currentMenu, false);

        //Search, reset and show the new menu
        setActiveMenu(menuType, true);

        //Set the variables
        previousMenu        = currentMenu;
        currentMenu         = menuType;
        currentMenuOnScreen = getUIMenu(menuType);

        log("Current menu set to: " + currentMenu);
    }

    public void setPreviousMenu()
    {
        // previousMenu is NONE at start and after setGamePlay, and then going back does nothing.
        if (previousMenu != UI_Menus.Menu.NONE)
        {
            setMenu(previousMenu);
        }
    }

    public void setGamePlay()
    {
        //Just set the menumanager, but is not anymore under menu control, this can be used for stop all menus when game start
        if (currentMenu != UI_Menus.Menu.NONE) setActiveMenu(currentMenu, false);

        //Set the variables
        currentMenu         = UI_Menus.Menu.NONE;
        previousMenu        = UI_Menus.Menu.NONE;
        currentMenuOnScreen = null;
    }

    public void setGameOverPart(GamePlayModes.Mode gamePlayMode)
    {
        // The cast needs the GAME_OVER entry to be a UI_Menu_GameOver. Any other UI_Menu type
        // there throws InvalidCastException.
        UI_Menu_GameOver uiMenuGameOver = (UI_Menu_GameOver)getUIMenu(UI_Menus.Menu.GAME_OVER);
        uiMenuGameOver.useUIGameOverPart(gamePlayMode);
    }

    private void setActiveMenu(UI_Menus.Menu menuType, bool active)
    {
        // For a type missing from uiMenuList, uiMenu is null and the reset call throws. The log
        // line in getUIMenu is the only prior message.
        UI_Menu uiMenu = getUIMenu(menuType);
        uiMenu.reset();
        uiMenu.setActiveMenu(active);

        NGUITools.SetActive(uiMenu.gameObject, active);
    }

    /// <summary>
    /// Return the menu if exists on the list
    /// </summary>
    private UI_Menu getUIMenu(UI_Menus.Menu menuType)
    {
        // Linear search in array order, and the first match wins.
        UI_Menu uiMenu = null;
        int count       = uiMenuList.Length;
        for (int i = 0; i < count; i++)
        {
            if (uiMenuList[i].uiMenuType == menuType)
            {
                uiMenu = uiMenuList[i];
                break;
            }
        }

        if (uiMenu == null) log("NULL menu: " + menuType + ". Please set menu enum type, and check all menus in array list");

        return uiMenu;
    }

    public void log(string info)
    {
        MasterDebug.log("UI_MenuManager: " + info);
    }
}
