/*
 * Holds driving run data in two groups: current-run values, which are not loaded or saved here and
 * are zeroed by resetForNewGameData, and lifetime totals and bests, each persisted under its own
 * key. loadData reads every persisted field with a 0 default and saveData writes the same set, so
 * a field added to one must be added to the other.
 */
using UnityEngine;

/// <summary>
/// Class that handles game data
/// </summary>
public class GameDataObject : DataObject
{
    /// <summary>
    /// The suffix keeps these keys apart from other data objects' keys.
    /// </summary>
    public const string keySuffix = "_GameData";

    public const string KEY_INT_TOTAL_SCORE = "KeyTotalScore" + keySuffix;

    public const string KEY_INT_TOTAL_MONEY = "KeyTotalMoney" + keySuffix;

    public const string KEY_FLOAT_TOTAL_DISTANCE = "KeyTotalDistance" + keySuffix;

    public const string KEY_INT_BEST_SPEED = "KeyBestSpeed" + keySuffix;

    public const string KEY_FLOAT_BEST_DISTANCE = "KeyBestDistance" + keySuffix;

    public const string KEY_INT_BEST_OBJECT_COLLECTED = "KeyBestObjectCollected" + keySuffix;

    public const string KEY_FLOAT_BEST_DRIFT_TIME = "KeyBestDriftTime" + keySuffix;

    /// <summary>
    /// Saved values are found by this exact text; altering it makes best air time load as 0 again.
    /// </summary>
    public const string KEY_FLOAT_BEST_AIR_TIME = "KetBestAirTime" + keySuffix;

    public const string KEY_INT_BEST_SCORE = "KeyBestScore" + keySuffix;

    //..

    [Header("GameData")]
    public int currentMoney = 0;
    public int currentScore = 0;

    public int currentCrash = 0;
    public int currentBestSpeed = 0;
    public int currentObjectCollected = 0;
    public float curretnBestDriftTime = 0;
    public float currentDistance = 0;

    public int totalMoney;
    public int totalScore;

    public float totalDistance;

    public int bestSpeed;
    public int bestScore;
    public int bestObjectCollected;
    public float bestDistance;
    public float bestDriftTime;
    public float bestAirTime;

    public int moneyEarnedNearMiss = 0;

    /// <summary>
    /// Each key must be read with the same type it is saved with: int keys through loadDataInt,
    /// float keys through loadDataFloat.
    /// </summary>
    protected override void loadData()
    {
        totalScore              = DB.loadDataInt(KEY_INT_TOTAL_SCORE, 0, saveDefaultValueNow: true);
        totalMoney              = DB.loadDataInt(KEY_INT_TOTAL_MONEY, 0, saveDefaultValueNow: true);
        totalDistance           = DB.loadDataFloat(KEY_FLOAT_TOTAL_DISTANCE, 0, saveDefaultValueNow: true);
        bestSpeed               = DB.loadDataInt(KEY_INT_BEST_SPEED, 0, saveDefaultValueNow: true);
        bestDistance            = DB.loadDataFloat(KEY_FLOAT_BEST_DISTANCE, 0, saveDefaultValueNow: true);
        bestScore               = DB.loadDataInt(KEY_INT_BEST_SCORE, 0, saveDefaultValueNow: true);
        bestDriftTime           = DB.loadDataFloat(KEY_FLOAT_BEST_DRIFT_TIME, 0, saveDefaultValueNow: true);
        bestAirTime             = DB.loadDataFloat(KEY_FLOAT_BEST_AIR_TIME, 0, saveDefaultValueNow: true);
        bestObjectCollected     = DB.loadDataInt(KEY_INT_BEST_OBJECT_COLLECTED, 0, saveDefaultValueNow: true);
    }

    /// <summary>
    /// Writes back the same nine fields loadData reads, each under its own key and type.
    /// </summary>
    protected override void saveData()
    {
        DB.saveDataInt(KEY_INT_TOTAL_SCORE, totalScore);
        DB.saveDataInt(KEY_INT_TOTAL_MONEY, totalMoney);
        DB.saveDataFloat(KEY_FLOAT_TOTAL_DISTANCE, totalDistance);
        DB.saveDataInt(KEY_INT_BEST_SPEED, bestSpeed);
        DB.saveDataFloat(KEY_FLOAT_BEST_DISTANCE, bestDistance);
        DB.saveDataInt(KEY_INT_BEST_SCORE, bestScore);
        DB.saveDataFloat(KEY_FLOAT_BEST_DRIFT_TIME, bestDriftTime);
        DB.saveDataFloat(KEY_FLOAT_BEST_AIR_TIME, bestAirTime);
        DB.saveDataInt(KEY_INT_BEST_OBJECT_COLLECTED, bestObjectCollected);
    }

    /// <summary>
    /// Clears only the current-run fields; totals and bests carry over between games, and
    /// moneyEarnedNearMiss is left as is.
    /// </summary>
    protected override void resetForNewGameData()
    {
        currentScore = 0;
        currentMoney = 0;
        currentCrash = 0;
        currentBestSpeed = 0;
        curretnBestDriftTime = 0;
        currentDistance = 0;
        currentObjectCollected = 0;
    }
}
