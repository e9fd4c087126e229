using UnityEngine;

/// <summary>
/// Top object of one screen (MENU or GAME_PLAY). UI_ScreenManager shows and hides it.
/// </summary>
public class UI_Screen : MonoBehaviour
{
    /****************************************** EVENT ******************************************/
    public delegate void UIScreenEventHandler(UI_Screens.Screen screenType);

    // Raised each time a screen is opened, after UI_ScreenManager has set currentScreen
    public static event UIScreenEventHandler onUIScreenOpened;
    /****************************************** EVENT ******************************************/

    public UI_Screens.Screen uiScreenType;

    public virtual void setUp()
    {

    }

    public virtual void setActiveScreen(bool active)
    {

    }

    public virtual void screenOpened()
    {
        if (onUIScreenOpened != null)
        {
            onUIScreenOpened(uiScreenType);
        }
    }

    public virtual void screenClosed()
    {

    }

    public virtual void reset()
    {

    }
}
