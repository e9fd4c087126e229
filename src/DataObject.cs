/*
 * Base for persistent data components: each public action (load, save, update, reset,
 * resetForNewGame) calls a matching protected hook and then logs. The hooks do nothing by default,
 * so a subclass overrides only those it needs.
 */
using UnityEngine;

/// <summary>
/// Class parent template for data object.
/// </summary>
public class DataObject : MonoBehaviour
{
    [Header("References DataObject")]
    public bool isLogDetailed;  //Control log for extra details

    public bool isLog = true;

    public virtual void setUpInitialsAwake()
    {

    }

    public void load()
    {
        loadData();

        log("This data object loaded.");
    }

    public void save()
    {
        saveData();

        log("This data object saved.");
    }

    public void update()
    {
        updateData();

        log("This data object updated.");
    }

    public void reset()
    {
        resetData();

        log("This data object reset.");
    }

    public void resetForNewGame()
    {
        resetForNewGameData();

        log("This data object reset for new game.");
    }

    //..

    protected virtual void loadData() { }

    protected virtual void saveData() { }

    protected virtual void updateData() { }

    protected virtual void resetData() { }

    protected virtual void resetForNewGameData() { }

    //..

    protected void log(string info)
    {
        // The runtime type name prefixes each message, so logs name the subclass; isLog false
        // silences them.
        if (isLog) MasterDebug.log(this.GetType() + ": " + info);
    }
}
