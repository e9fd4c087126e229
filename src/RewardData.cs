/*
 * Stores per-reward state in four dictionaries keyed by Reward member names, plus one first-run
 * flag: a done flag, a multiplier, and a new and an old target. loadData reads the flag and syncs
 * each dictionary with the enum, and saveData writes all five keys. Getters read through getData
 * and setters through setData, so a name absent from a dictionary reads as its default and is
 * never written.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class that hadle reward data
/// </summary>
public class RewardData : DataObjectDictionaryEnum
{
    /// <summary>
    /// Names, not positions, are stored, so reordering members keeps saved values. Renaming one
    /// leaves the old key stored and starts the new name at its defaults.
    /// </summary>
    public enum Reward
    {
        /// <summary>
        /// NONE is a member, so each of the four dictionaries also holds an entry for it.
        /// </summary>
        NONE,
        WELCOME,

        TOTAL_SCORE,
        TOTAL_DISTANCE,
        BEST_SPEED,
        APP_OPEN,
        FREE_MODE_PLAYED,
        TRAFFIC_MODE_PLAYED,
        TAXI_MODE_PLAYED,
        OBSTACLE_MODE_PLAYED,
        UNLOCK_CAR_01,
        COMPLETE_QUEST_THOG_LIFE,
        COMPLETE_QUEST_TAXI,
        COMPLETE_QUEST_AMBULANCE,
        COMPLETE_QUEST_FLAG,
    }

    public const string keySuffix = "_RewardData";

    public const string KEY_BOOL_REWARDS_FIRSTIMECALCULATION = "KeyRewardsFirstTimeCalculation" + keySuffix;

    public const string KEY_LIST_REWARDS = "KeyRewards" + keySuffix;

    public const string KEY_LIST_REWARDS_MULTIPLIER = "KeyRewardsMultiplier" + keySuffix;

    public const string KEY_LIST_REWARDS_NEW_TARGET = "KeyRewardsNewTarget" + keySuffix;

    public const string KEY_LIST_REWARDS_OLD_TARGET = "KeyRewardsOldTarget" + keySuffix;

    //..

    [Header("RewardData")]
    public bool isRewardsFirstTimeCalculated;

    public Dictionary<string, bool> rewardsList;

    public Dictionary<string, int> rewardsMultiplerList;

    public Dictionary<string, int> rewardsNewTargetList;
    public Dictionary<string, int> rewardsOldTargetList;

    protected override void loadData()
    {
        // false on first run, and it is stored straight away.
        isRewardsFirstTimeCalculated = DB.loadDataBool(KEY_BOOL_REWARDS_FIRSTIMECALCULATION, false, saveDefaultValueNow: true);

        loadDictionaryEnum(KEY_LIST_REWARDS, ref rewardsList, defaultValue: false, enumNames: Enum.GetNames(typeof(Reward)));

        // All four dictionaries share the Reward names as keys. Multipliers default to 1, targets
        // to 0, matching the not-found defaults in the getters below.
        loadDictionaryEnum(KEY_LIST_REWARDS_MULTIPLIER, ref rewardsMultiplerList, 1, Enum.GetNames(typeof(Reward)));

        loadDictionaryEnum(KEY_LIST_REWARDS_NEW_TARGET, ref rewardsNewTargetList, 0, Enum.GetNames(typeof(Reward)));
        loadDictionaryEnum(KEY_LIST_REWARDS_OLD_TARGET, ref rewardsOldTargetList, 0, Enum.GetNames(typeof(Reward)));
    }

    /// <summary>
    /// The flag and all four dictionaries are written together, so any save stores every reward
    /// field at once.
    /// </summary>
    protected override void saveData()
    {
        DB.saveDataBool(KEY_BOOL_REWARDS_FIRSTIMECALCULATION, isRewardsFirstTimeCalculated);

        DB.saveDataDictionary(KEY_LIST_REWARDS, rewardsList);

        DB.saveDataDictionary(KEY_LIST_REWARDS_MULTIPLIER, rewardsMultiplerList);

        DB.saveDataDictionary(KEY_LIST_REWARDS_NEW_TARGET, rewardsNewTargetList);
        DB.saveDataDictionary(KEY_LIST_REWARDS_OLD_TARGET, rewardsOldTargetList);
    }

    //..

    public bool getRewardCondition(Reward reward)
    {
        return getData(rewardsList, reward.ToString(), notFoundDefaultValue: false);
    }

    public int getRewardMultiplier(Reward reward)
    {
        // 1 matches the load default, so a missing key behaves like a fresh entry.
        return getData(rewardsMultiplerList, reward.ToString(), 1);
    }

    public int getRewardNewTarget(Reward reward)
    {
        return getData(rewardsNewTargetList, reward.ToString(), 0);
    }

    public int getRewardOldTarget(Reward reward)
    {
        return getData(rewardsOldTargetList, reward.ToString(), 0);
    }

    /// <summary>
    /// With saveDatabaseNow false, the change stays only in memory until a later save.
    /// </summary>
    public void setRewardCondition(Reward reward, bool used, bool saveDatabaseNow)
    {
        setData(ref rewardsList, reward.ToString(), used, saveDatabaseNow);
    }

    /// <summary>
    /// A multiplier of 0 or below is stored as given, and nothing here checks the range.
    /// </summary>
    public void setRewardMultiplier(Reward reward, int multiplier, bool saveDatabaseNow)
    {
        setData(ref rewardsMultiplerList, reward.ToString(), multiplier, saveDatabaseNow);
    }

    /// <summary>
    /// Writes only rewardsNewTargetList. The old target for the same reward is unchanged until
    /// setRewardOldTarget is called.
    /// </summary>
    public void setRewardNewTarget(Reward reward, int newTarget, bool saveDatabaseNow)
    {
        setData(ref rewardsNewTargetList, reward.ToString(), newTarget, saveDatabaseNow);
    }

    public void setRewardOldTarget(Reward reward, int oldTarget, bool saveDatabaseNow)
    {
        setData(ref rewardsOldTargetList, reward.ToString(), oldTarget, saveDatabaseNow);
    }
}
