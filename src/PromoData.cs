/*
 * Tracks a used flag per promo, keyed by the Promo member name in a string-to-bool dictionary that
 * is synced with the enum on load, each new entry starting false.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Class that hadle promo data
/// </summary>
public class PromoData : DataObjectDictionaryEnum
{
    public enum Promo
    {
        P2AZEF,
        P44444,
        P81333,
        P7dddd
    }

    public const string keySuffix = "_PromoData";

    public const string KEY_LIST_PROMO = "KeyPromoList" + keySuffix;

    //..

    [Header("PromoData")]
    public Dictionary<string, bool> promoList;

    protected override void loadData()
    {
        loadDictionaryEnum(KEY_LIST_PROMO, ref promoList, defaultValue: false, enumNames: Enum.GetNames(typeof(Promo)));
    }

    protected override void saveData()
    {
        DB.saveDataDictionary(KEY_LIST_PROMO, promoList);
    }

    //..

    public bool getPromoData(Promo promo)
    {
        return getData(promoList, promo.ToString(), notFoundDefaultValue: false);
    }

    /// <summary>
    /// A name missing from promoList leaves it unchanged; with saveDatabaseNow true the whole
    /// object is saved at once.
    /// </summary>
    public void setPromoData(Promo promo, bool used, bool saveDatabaseNow)
    {
        setData(ref promoList, promo.ToString(), used, saveDatabaseNow);
    }
}
