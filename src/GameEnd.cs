/*
 * Base for game end conditions: the setup, subscription, update and reset hooks do nothing here,
 * and endGame runs the shared end sequence.
 */
using UnityEngine;

public class GameEnd : MonoBehaviour {

    public GameEnds.End gameEndType;

    public delegate void GameEndEventHandler(GameEnds.End gameEndType);
    public static event GameEndEventHandler onGameEnd;

    public virtual void setUpInitials()
    {

    }

    public virtual void subscribeEvents()
    {

    }

    public virtual void unsubscribeEvents()
    {

    }

    public virtual void updateGameEnd()
    {

    }

    public virtual void endGame(bool gameOver)
    {
        log("Calculating game end data before final end...");
        // Game mode endings are calculated before the game is stopped and before the static
        // onGameEnd event is raised with this end's type.
        Management.Instance.gamePlayModeManager.calculateGameEndings();
        
        finalEnd(gameOver);
        
    }

    private void finalEnd(bool gameOver)
    {
        Management.Instance.gameStartManager.stopGame(gameOver);
        // A GAME_FAIL count is recorded on every end, whatever the value of gameOver.
        DataCenter.Instance.appAnalyticsData.increaseCountGamePlay(AppAnalyticsData.CountsGamePlay.GAME_FAIL, false);

        if (onGameEnd != null)
        {
            onGameEnd(gameEndType);
        }

        log("Game fully ended by " + gameEndType.ToString());
    }

    public virtual void reset()
    {

    }

    private void log(string info)
    {
        MasterDebug.log("GameEnd: " + info);
    }

}
