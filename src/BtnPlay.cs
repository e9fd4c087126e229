/*
 * When unlocked, a click starts the game in playMode; when locked, it opens the store menu
 * instead.
 */
using UnityEngine;

public class BtnPlay : ButtonLockable
{
	public GamePlayModes.Mode playMode;

	public override void btnClickSuccessful()
    {
        Management.Instance.gameStartManager.startGame(playMode);
    }

    public override void btnClickNotSuccessful()
    {
        UI_MainManager.Instance.setMenu(UI_Menus.Menu.STORE);
    }



}
