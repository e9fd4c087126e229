/*
 * Persists three player settings as enum ints, world draw distance, vehicle control and main hand,
 * and after loading hands them to the game's shared Settings. Each setter routes through setEnum,
 * matching the value by member name, and saves only when asked.
 */
using UnityEngine;
using System;

/// <summary>
/// Class that hadle settings data, for all settings achors and values
/// </summary>
public class SettingsData : DataObjectDictionaryEnum
{
    //..

    public enum WorldDrawDistance
    {
        OLD_GENERATION,
        OPTIMUM,
        EXTREME
    }

    public enum VehicleControl
    {
        WHEEL,
        ARROW,
        TILT
    }
    
    public enum HandMain
    {
        RIGHT,
        LEFT
    }

    public const string keySuffix = "_SettingsData";

    public const string KEY_INT_WORLD_DRAW_DISTANCE = "KeyWorldDrawDistance" + keySuffix;

    public const string KEY_INT_VEHICLE_CONTROL = "KeyVehicleControl" + keySuffix;

    public const string KEY_INT_HAND_MAIN = "KeyHandMain" + keySuffix;

    //..

    [Header("SettingsData")]
    public WorldDrawDistance worldDrawDistance = WorldDrawDistance.OPTIMUM;
    
    public VehicleControl vehicleControl;
    
    public HandMain handMain;

    /// <summary>
    /// The setters get false so loading writes nothing back. A stored int with no named member
    /// matches nothing in setEnum, so the field keeps its prior value, initially OPTIMUM, WHEEL or
    /// RIGHT.
    /// </summary>
    protected override void loadData()
    {
        setWorldDrawDistance((WorldDrawDistance)DB.loadDataInt(KEY_INT_WORLD_DRAW_DISTANCE, (int)WorldDrawDistance.OPTIMUM, saveDefaultValueNow: true), false);

        setVehicleControl((VehicleControl)DB.loadDataInt(KEY_INT_VEHICLE_CONTROL, (int)VehicleControl.WHEEL, saveDefaultValueNow: true), false);

        setHandMain((HandMain)DB.loadDataInt(KEY_INT_HAND_MAIN, (int)HandMain.RIGHT, saveDefaultValueNow: true), false);

        // The loaded values reach the settings the game reads.
        Settings settings = SettingsManager.Instance.settings;
        // These casts go by numeric value, so each enum here must list its members in the same
        // order as its Settings counterpart.
        settings.setWorldDrawDistance((Settings.WorldDrawDistance)worldDrawDistance);
        settings.setControlTypeFromDatabase((Settings.ControlType)vehicleControl);
        settings.setHandTypeFromDatabase((Settings.HandType)handMain);
    }

    protected override void saveData()
    {
        // Stored as ints: reordering or inserting members shifts what saved numbers mean.
        DB.saveDataInt(KEY_INT_WORLD_DRAW_DISTANCE, (int)worldDrawDistance);

        DB.saveDataInt(KEY_INT_VEHICLE_CONTROL, (int)vehicleControl);

        DB.saveDataInt(KEY_INT_HAND_MAIN, (int)handMain);
    }

    //..

    public void setWorldDrawDistance(WorldDrawDistance wdd, bool saveDatabaseNow)
    {
        setEnum(wdd.ToString(), ref worldDrawDistance, saveDatabaseNow);
    }

    public void setVehicleControl(VehicleControl vc, bool saveDatabaseNow)
    {
        setEnum(vc.ToString(), ref vehicleControl, saveDatabaseNow);
    }

    public void setHandMain(HandMain hm, bool saveDatabaseNow)
    {
        setEnum(hm.ToString(), ref handMain, saveDatabaseNow);
    }

    /// <summary>
    /// Names come back ordered by value; with these 0-based defaults, position i names the member
    /// with value i.
    /// </summary>
    public String[] getWorldDrawDistanceOptions()
    {
        return Enum.GetNames(typeof(WorldDrawDistance));
    }

    public String[] getVehicleControlOptions()
    {
        return Enum.GetNames(typeof(VehicleControl));
    }

    public String[] getHandMainOptions()
    {
        return Enum.GetNames(typeof(HandMain));
    }
}
