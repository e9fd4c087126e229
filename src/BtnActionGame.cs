/*
 * Turns an NGUI click on an in-game button into one call chosen by the inspector-set actionType.
 * MENU_BACK returns to the previous menu, RESUME unpauses, RESTART restarts the game, and
 * REWARDS_CHECK asks the reward manager to check rewards. Each branch only forwards to a singleton
 * manager, and NEXT has no case, so it falls to default and does nothing.
 */
using UnityEngine;

public class BtnActionGame : MonoBehaviour
{
    public ActionType actionType;
    public enum ActionType {
        MENU_BACK,
        RESTART,
        RESUME,
        NEXT,
        REWARDS_CHECK,
    }

    /// <summary>
    /// NGUI sends OnClick by message name to components on the clicked object, so the handler can
    /// stay private.
    /// </summary>
    private void OnClick() {
        switch (actionType) {
            case ActionType.MENU_BACK:
                doMenuBack();
                break;
            case ActionType.RESUME:
                doResume();
                break;
            case ActionType.RESTART:
                doRestart();
                break;
            case ActionType.REWARDS_CHECK:
                doCheckRewards();
                break;
            default:
                break;
        }
    }

    private void doMenuBack() {
        UI_MainManager.Instance.uiMenuManager.setPreviousMenu();
    }

    private void doResume () {
        // Passing false undoes the pause that pauseGame(true) sets, for example the pause BtnMenu
        // applies before opening a menu during play.
        Management.Instance.gameStartManager.pauseGame(false);
    }

    private void doRestart() {
        Management.Instance.gameStartManager.restartGame();
    }

    private void doCheckRewards() {
        Management.Instance.rewardManager.checkRewards(true);
    }
}
