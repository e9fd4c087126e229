using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class manager for the play screen parts. A mode picks its parts with useUIGamePlayPart while it is set up;
/// the picked parts are set up and shown by showUIGamePlayParts when the play screen opens for a new run,
/// so they see the mode's settings (motor type, ...). Shown parts update every frame while the play screen is on.
/// </summary>
public class UI_GamePlayManager : UI_Manager
{
    [Header("Game Play Parts")]
    public UI_GamePlayPart[] uiGamePlayPartList;                    //List of all play parts available

    // !!! dynamically filled, do not set any proper on design time !!!
    public List<UI_GamePlayPart> activeUIGamePlayPartList;         //Parts picked for this run

    public bool isPartsShown = false;                              //Picked parts are on screen and updated

    public override void setUpInitials()
    {
        activeUIGamePlayPartList = new List<UI_GamePlayPart>();

        reset();
    }

    void Update()
    {
        if (isPartsShown && UI_MainManager.Instance.uiScreenManager.currentScreen == UI_Screens.Screen.GAME_PLAY)
        {
            for (int i = 0; i < activeUIGamePlayPartList.Count; i++)
            {
                activeUIGamePlayPartList[i].updateUI();
            }
        }
    }

    /// <summary>
    /// Picks a part for the next run; asking again adds no duplicate. It is shown by showUIGamePlayParts.
    /// </summary>
    public void useUIGamePlayPart(UI_GamePlays.Part partType)
    {
        UI_GamePlayPart uiGamePlayPart = getUIGamePlayPart(partType);

        if (uiGamePlayPart != null && !activeUIGamePlayPartList.Contains(uiGamePlayPart))
        {
            activeUIGamePlayPartList.Add(uiGamePlayPart);
        }
    }

    /// <summary>
    /// Sets up and shows the picked parts, in the order they were picked.
    /// </summary>
    public void showUIGamePlayParts()
    {
        for (int i = 0; i < activeUIGamePlayPartList.Count; i++)
        {
            setActiveUIGamePlayPart(activeUIGamePlayPartList[i], true);
        }

        isPartsShown = true;
    }

    /// <summary>
    /// Hides every part and forgets the picks, ready for the next mode.
    /// </summary>
    public void reset()
    {
        isPartsShown = false;

        for (int i = 0; i < uiGamePlayPartList.Length; i++)
        {
            setActiveUIGamePlayPart(uiGamePlayPartList[i], false);
        }

        activeUIGamePlayPartList.Clear();
    }

    /// <summary>
    /// Every part is reset before it is shown or hidden, and setUp runs only when it is shown (after its object is on).
    /// </summary>
    private void setActiveUIGamePlayPart(UI_GamePlayPart uiGamePlayPart, bool active)
    {
        uiGamePlayPart.reset();
        uiGamePlayPart.setActivePart(active);
        NGUITools.SetActive(uiGamePlayPart.gameObject, active);

        if (active) uiGamePlayPart.setUp();
    }

    /// <summary>
    /// Return the first part of this type on the list, or null after logging
    /// </summary>
    private UI_GamePlayPart getUIGamePlayPart(UI_GamePlays.Part partType)
    {
        UI_GamePlayPart uiGamePlayPart = null;
        int count = uiGamePlayPartList.Length;
        for (int i = 0; i < count; i++)
        {
            if (uiGamePlayPartList[i].uiGamePlayPartType == partType)
            {
                uiGamePlayPart = uiGamePlayPartList[i];
                break;
            }
        }

        if (uiGamePlayPart == null) log("NULL part: " + partType + ". Please set part enum type, and check all parts in array list");

        return uiGamePlayPart;
    }

    public void log(string info)
    {
        MasterDebug.log("UI_GamePlayManager: " + info);
    }
}
