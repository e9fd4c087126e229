/*
 * Persists the selected car and a crash allowance as ints; the car goes through setEnum, which
 * matches by member name.
 */
using UnityEngine;

/// <summary>
/// Class that hadle player data
/// </summary>
public class PlayerData : DataObjectDictionaryEnum
{
    public const string keySuffix = "_PlayerData";

    public const string KEY_INT_PLAYER_CAR = "KeyPlayerCar" + keySuffix;

    public const string KEY_INT_PLAYER_CRASH_ALLOWANCE = "KeyPlayerCrashAllowance" + keySuffix;

    //..

    [Header("PlayerData")]
    public CarData.Cars playerCar;

    public int playerCrashAllowance;

    protected override void loadData()
    {
        // A stored int with no named CarData.Cars member matches nothing, so playerCar keeps its
        // value; false avoids saving during load.
        setPlayerCar((CarData.Cars)DB.loadDataInt(KEY_INT_PLAYER_CAR, 0, saveDefaultValueNow: true), false);

        playerCrashAllowance = DB.loadDataInt(KEY_INT_PLAYER_CRASH_ALLOWANCE, 2, saveDefaultValueNow: true);
    }

    protected override void saveData()
    {
        // Saved by numeric value, so reordering CarData.Cars members changes which car a stored
        // number loads as.
        DB.saveDataInt(KEY_INT_PLAYER_CAR, (int)playerCar);

        DB.saveDataInt(KEY_INT_PLAYER_CRASH_ALLOWANCE, playerCrashAllowance);
    }

    //..

    public void setPlayerCar(CarData.Cars car, bool saveDatabaseNow)
    {
        setEnum(car.ToString(), ref playerCar, saveDatabaseNow);
    }
}
