using UnityEngine;

/// <summary>
/// Class manager for UI screens each of them, with one scene specific pattern. Each screen has a script that inherit the UI_Screen, and download the top empty 3d object. Drop the 3d object on uiScreenList array and set your scene buttons commands to inform the UI manager which screen we want to see now.
/// </summary>
public class UI_ScreenManager : UI_Manager
{
    [Header("Screens Mangager")]
    public UI_Screens.Screen currentScreen;        //Current screen
    public UI_Screen[] uiScreenList;               //List for all screens

    public override void setUpInitials()
    {
        int count = uiScreenList.Length;
        for (int i = 0; i < count; i++)
        {
            //Setup each screen and hide
            setActiveScreen(uiScreenList[i].uiScreenType, false);
        }
    }

    //Hide current screen and show the new one
    public void setScreen(UI_Screens.Screen screenType)
    {
        //Hide old
        int count = uiScreenList.Length;
        // Every listed screen is hidden and gets screenClosed, including ones that were not
        // visible and the screen about to be shown.
        for (int i = 0; i < count; i++)
        {
            setActiveScreen(uiScreenList[i].uiScreenType, false);
            uiScreenList[i].screenClosed();
        }

        //Show new
        setActiveScreen(screenType, true);

        // setUp runs after activation, and screenOpened runs after currentScreen is updated, so it
        // sees the new value.
        getUIScreen(screenType).setUp();

        //Set data
        currentScreen = screenType;

        getUIScreen(screenType).screenOpened();

        log("Current screen set to: " + currentScreen);
    }

    private void setActiveScreen(UI_Screens.Screen screenType, bool active)
    {
        // A type missing from uiScreenList gives null here, and the reset call then throws.
        UI_Screen uiScreen = getUIScreen(screenType);
        uiScreen.reset(); //Important for all screens creation
        uiScreen.setActiveScreen(active);

        NGUITools.SetActive(uiScreen.gameObject, active);
    }

    private UI_Screen getUIScreen(UI_Screens.Screen screenType)
    {
        UI_Screen uiScreen = null;
        // Linear search, and the first matching entry wins.
        int count           = uiScreenList.Length;
        for (int i = 0; i < count; i++)
        {
            if (uiScreenList[i].uiScreenType == screenType)
            {
                uiScreen = uiScreenList[i];
                break;
            }
        }

        if (uiScreen == null) log("NULL screen: " + screenType + ". Please set screen enum type, and check all screens");

        return uiScreen;
    }

    public void log(string info)
    {
        MasterDebug.log("UI_ScreenManager: " + info);
    }
}
