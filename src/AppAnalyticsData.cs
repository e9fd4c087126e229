/*
 * Keeps persistent counters in two string-keyed dictionaries, one per enum, where each key is an
 * enum member's name. loadData runs the shared enum-sync load so each current member has an entry,
 * new ones starting at 0. The increase methods read a count, add one and write it back through
 * setData, which can save the whole object at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class that hadle player analytics data
/// </summary>
public class AppAnalyticsData : DataObjectDictionaryEnum
{
    public enum CountsUniversal
    {
        APP_OPEN,
        HOME_CLICK,
        PAUSE_CLICK,
    }

    public enum CountsGamePlay
    {
        GAME_FAIL,
        GPM_FREE_PLAYED,
        GPM_TRAFFIC_PLAYED,
        GPM_TAXI_PLAYED,
        GPM_OBSTACLE_PLAYED,
    }

    public const string keySuffix = "_AppAnalyticsData";

    public const string KEY_LIST_COUNT_UNIVERSAL = "KeyAppAnlyCountUniversal" + keySuffix;

    public const string KEY_LIST_COUNT_GAME_PLAY = "KeyAppAnlyCountGamePlay" + keySuffix;

    //..
    [Header("AppAnalyticsData")]
    public Dictionary<string, int> countUniversalList;

    public Dictionary<string, int> countGamePlayList;

    /// <summary>
    /// A renamed member gets a fresh entry at 0 while the old name stays in the stored dictionary,
    /// so its count does not carry over.
    /// </summary>
    protected override void loadData()
    {
        loadDictionaryEnum(KEY_LIST_COUNT_UNIVERSAL, ref countUniversalList, 0, Enum.GetNames(typeof(CountsUniversal)));

        loadDictionaryEnum(KEY_LIST_COUNT_GAME_PLAY, ref countGamePlayList, 0, Enum.GetNames(typeof(CountsGamePlay)));
    }

    protected override void saveData()
    {
        DB.saveDataDictionary(KEY_LIST_COUNT_UNIVERSAL, countUniversalList);

        DB.saveDataDictionary(KEY_LIST_COUNT_GAME_PLAY, countGamePlayList);
    }

    //..

    public int getCountUniversal(CountsUniversal countUniversal)
    {
        return getData(countUniversalList, countUniversal.ToString(), 0);
    }

    public int getCountGamePlay(CountsGamePlay countGamePlay)
    {
        return getData(countGamePlayList, countGamePlay.ToString(), 0);
    }

    /// <summary>
    /// Example: APP_OPEN at 3 becomes 4; with saveDatabaseNow false it stays in memory until save
    /// runs. If the key is absent, getCountUniversal returns 0 and setData drops the write.
    /// </summary>
    public void increaseCountUniversal(CountsUniversal countUniversal, bool saveDatabaseNow)
    {
        int count = getCountUniversal(countUniversal);
        count++;
        setData(ref countUniversalList, countUniversal.ToString(), count, saveDatabaseNow);
    }

    public void increaseCountGamePlay(CountsGamePlay countGamePlay, bool saveDatabaseNow)
    {
        int count = getCountGamePlay(countGamePlay);
        count++;
        setData(ref countGamePlayList, countGamePlay.ToString(), count, saveDatabaseNow);
    }
}
