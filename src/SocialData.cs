/*
 * Persists whether the app has been rated as one bool, read with false as the default and written
 * back on save.
 */
using UnityEngine;

/// <summary>
/// Class that hadle social data
/// </summary>
public class SocialData : DataObject
{
    public const string keySuffix = "_SocialData";

    public const string KEY_BOOL_RATED = "KeyAppRated" + keySuffix;

    //..
    [Header("SocialData")]
    public bool isAppRated = false;

    protected override void loadData()
    {
        isAppRated = DB.loadDataBool(KEY_BOOL_RATED, false, saveDefaultValueNow: true);
    }

    protected override void saveData()
    {
        DB.saveDataBool(KEY_BOOL_RATED, isAppRated);
    }
}
