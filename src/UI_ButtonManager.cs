using UnityEngine;

/// <summary>
/// Class manager for the scene's buttons that other managers change, e.g. locking play buttons.
/// Works before setUpInitials runs, since bought store items unlock modes while the game managers are set up.
/// </summary>
public class UI_ButtonManager : UI_Manager
{
    [Header("Buttons")]
    public BtnPlay[] btnPlayList;                   //All play buttons of the scene

    /// <summary>
    /// Locks or unlocks every play button of this mode.
    /// </summary>
    public void setBtnPlayLockCondition(GamePlayModes.Mode playMode, bool locked)
    {
        for (int i = 0; i < btnPlayList.Length; i++)
        {
            if (btnPlayList[i].playMode == playMode)
            {
                btnPlayList[i].setLockCondition(locked);
            }
        }

        log("Play button " + playMode + " locked: " + locked);
    }

    public void log(string info)
    {
        MasterDebug.log("UI_ButtonManager: " + info);
    }
}
