using UnityEngine;

/// <summary>
/// One menu object. UI_MenuManager resets it and calls setActiveMenu each time it is shown or hidden;
/// opening raises onUIMenuOpened, and hiding a menu that was open runs menuClosed and raises onUIMenuClosed.
/// </summary>
public class UI_Menu : MonoBehaviour
{
    /****************************************** EVENT ******************************************/
    public delegate void UIMenuEventHandler(UI_Menus.Menu menuType);

    public static event UIMenuEventHandler onUIMenuOpened;
    public static event UIMenuEventHandler onUIMenuClosed;
    /****************************************** EVENT ******************************************/

    public UI_Menus.Menu uiMenuType;
    public bool isOpen = false;                     //Is the menu on screen now

    public virtual void setUpInitials()
    {

    }

    /// <summary>
    /// Called by UI_MenuManager every intervalTime seconds while this menu is on screen.
    /// </summary>
    public virtual void updateUI()
    {

    }

    public virtual void reset()
    {

    }

    /// <summary>
    /// Hiding a menu that is not open (as at start) raises nothing.
    /// </summary>
    public void setActiveMenu(bool active)
    {
        if (active)
        {
            isOpen = true;

            if (onUIMenuOpened != null)
            {
                onUIMenuOpened(uiMenuType);
            }
        }
        else if (isOpen)
        {
            isOpen = false;

            menuClosed();

            if (onUIMenuClosed != null)
            {
                onUIMenuClosed(uiMenuType);
            }
        }
    }

    protected virtual void menuClosed()
    {

    }
}
