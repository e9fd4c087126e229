/*
 * Persists the isAdvertisementActive flag under one key, read with default true on load and
 * written back on save.
 */
using UnityEngine;

/// <summary>
/// Class that hadle adveritisements data
/// </summary>
public class AdvertisementData : DataObject
{
    public const string keySuffix = "_AdvertisementsData";

    /// <summary>
    /// Stored data is found by this exact text; editing it leaves earlier saved values unread.
    /// </summary>
    public const string KEY_BOOL_ADS_ACTIVE = "KeyAdsActive" + keySuffix;

    //..
    [Header("AdvertisementData")]
    public bool isAdvertisementActive = true;

    protected override void loadData()
    {
        isAdvertisementActive = DB.loadDataBool(KEY_BOOL_ADS_ACTIVE, true, saveDefaultValueNow: true);
    }

    protected override void saveData()
    {
        DB.saveDataBool(KEY_BOOL_ADS_ACTIVE, isAdvertisementActive);
    }
}
