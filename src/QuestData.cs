/*
 * Counts completions of each quest in one stored dictionary of ints, keyed by Quests member names
 * and set to 0 for each name by loadDictionaryEnum. The getter and the increase method go through
 * getData and setData, so counts only grow for names that were loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class that hadle quest data
/// </summary>
public class QuestData : DataObjectDictionaryEnum
{
    public enum Quests
    {
        /// <summary>
        /// NONE is a member too, so it also gets a stored completion counter.
        /// </summary>
        NONE,
        TAXI,
        AMBULANCE,
        DRIFT,
        FLAG,
        CAR_KEY,
        THUG_LIFE,
        AIR_TIME,
        SPEED_RECORD,
        CHEST
    }

    public const string keySuffix = "_QuestData";

    public const string KEY_LIST_COUNT_QUEST_COMPLETED = "KeyQuestCompleted" + keySuffix;

    //..
    [Header("QuestData")]
    public Dictionary<string, int> questCompletedCountList;

    protected override void loadData()
    {
        loadDictionaryEnum(KEY_LIST_COUNT_QUEST_COMPLETED, ref questCompletedCountList, 0, Enum.GetNames(typeof(Quests)));
    }

    protected override void saveData()
    {
        DB.saveDataDictionary(KEY_LIST_COUNT_QUEST_COMPLETED, questCompletedCountList);
    }

    //..

    public int getCountQuestCompleted(Quests quest)
    {
        return getData(questCompletedCountList, quest.ToString(), 0);
    }

    /// <summary>
    /// Each call adds exactly one. For a quest missing from the dictionary, getData gives 0,
    /// setData drops the resulting 1, and nothing is saved.
    /// </summary>
    public void increaseCountQuestCompleted(Quests quest, bool saveDatabaseNow)
    {
        int count = getCountQuestCompleted(quest);
        count++;
        setData(ref questCompletedCountList, quest.ToString(), count, saveDatabaseNow);
    }
}
