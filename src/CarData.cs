/*
 * Keeps a locked flag for each Cars member in one stored dictionary keyed by the member's name.
 * loadData syncs that dictionary with the enum through loadDictionaryEnum. The getter reads
 * through getData, and the setter writes through setData, which only changes keys that are already
 * present.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class that hadle car data
/// </summary>
public class CarData : DataObjectDictionaryEnum
{
    public enum Cars
    {
        CAR_001,
        CAR_002,
        CAR_003,
        CAR_004,
        CAR_005,
        CAR_006,
        CAR_007,
        CAR_008,
        CAR_009,
        CAR_010,
        CAR_011,
        CAR_012,
        CAR_013,
        CAR_014,
        CAR_015,
        CAR_016,
        CAR_017,
        CAR_018,
        CAR_019,
        CAR_020,
        CAR_021,
        CAR_022,
        CAR_023,
        CAR_024,
        CAR_025,
    }

    public const string keySuffix = "_CarData";

    public const string KEY_LIST_CAR_LOCKED = "KeyCarLocked" + keySuffix;

    //..
    [Header("CarData")]
    public Dictionary<string, bool> carLockedList;

    protected override void loadData()
    {
        // true means locked, so every car, including ones added to Cars later, starts locked.
        loadDictionaryEnum(KEY_LIST_CAR_LOCKED, ref carLockedList, defaultValue: true, enumNames: Enum.GetNames(typeof(Cars)));
    }

    protected override void saveData()
    {
        DB.saveDataDictionary(KEY_LIST_CAR_LOCKED, carLockedList);
    }

    //..

    public bool getCarLockCondition(Cars car)
    {
        // An unknown car reads as locked.
        return getData(carLockedList, car.ToString(), notFoundDefaultValue: true);
    }

    /// <summary>
    /// A car missing from carLockedList is ignored. With saveDatabaseNow true, the whole dictionary
    /// of cars is written again.
    /// </summary>
    public void setCarLockCondition(Cars car, bool locked, bool saveDatabaseNow)
    {
        setData(ref carLockedList, car.ToString(), locked, saveDatabaseNow);
    }
}
