using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Class parent template for data object, it contains the algorithm for syncronise a dictionary with a enum
/// </summary>
public class DataObjectDictionaryEnum : DataObject
{
    string report;

    public int countEnum = 0;
    public int countList = 0;
    public int newItemAdded = 0;

    //Here we syncronise the dictionary with the enum type
    //At first time the dictionary is created
    //And the new items are added when the dictionary document already exist
    protected void loadDictionaryEnum<K, V>(string keyDictionary, ref Dictionary<K, V> dictionaryList, V defaultValue, K[] enumNames)
    {
        // The counter is reset on each call, so after loading several dictionaries it only
        // reflects the last one.
        newItemAdded = 0;

        // First run: every enum name is filled with defaultValue, and that dictionary is passed as
        // the default content.
        if (!DB.isExist(keyDictionary))
        {
            //Create if not exist dictionary
            dictionaryList = new Dictionary<K, V>();

            //First time creation
            int count = enumNames.Length;
            for (int i = 0; i < count; i++)
            {
                dictionaryList.Add(enumNames[i], defaultValue);
            }

            //Load, with default document creation
            dictionaryList = DB.loadDataDictionary(keyDictionary, dictionaryList, true);

            //For log only
            countEnum = enumNames.Length;
            countList = dictionaryList.Count;
        }
        else
        {
            //Load, if there is a saved document file, the dictionary get his data
            dictionaryList = DB.loadDataDictionary(keyDictionary, dictionaryList, true);

            //Check for new enums
            int count = enumNames.Length;
            for (int i = 0; i < count; i++)
            {
                K key = enumNames[i];
                if (!dictionaryList.ContainsKey(key))
                {
                    dictionaryList.Add(key, defaultValue);
                    newItemAdded++;

                    //For short log
                    if (isLogDetailed) log("New item added: " + key + ", with value: " + defaultValue + ", in dictionary " + keyDictionary);
                }
            }

            //For log only
            countEnum = enumNames.Length;
            countList = dictionaryList.Count;


            //Log for difference
            if (countEnum < countList && isLogDetailed) log(" Items removed from enum, amount: " + (countList - countEnum) + ", in dictionary " + keyDictionary);

            if (newItemAdded > 0 && isLogDetailed) log("Total added new items: " + newItemAdded + ", in dictionary " + keyDictionary);
        }
    }

    /// <summary>
    /// A missing key returns notFoundDefaultValue and is not inserted.
    /// </summary>
    protected V getData<K, V>(Dictionary<K, V> dictionaryList, K key, V notFoundDefaultValue)
    {
        if (dictionaryList.ContainsKey(key))
        {
            if (isLogDetailed) log("Found key " + key);

            return dictionaryList[key];
        }
        else
        {
            if (isLogDetailed) log("Cannot find key " + key);

            return notFoundDefaultValue;
        }
    }

    /// <summary>
    /// A key not already present is ignored: nothing is added and nothing is saved.
    /// </summary>
    protected void setData<K, V>(ref Dictionary<K, V> dictionaryList, K key, V valueChanged, bool saveNow)
    {
        if (dictionaryList.ContainsKey(key))
        {
            string report = string.Empty;

            //This if for better performance because not all times we want to log detailed reports
            if (isLogDetailed)
            {
                // The report is built before the value changes, so it holds both the old and the
                // new value.
                report = "Key ( " + key + " ) value changed from " + dictionaryList[key].ToString() + " to " + valueChanged.ToString();
            }

            //Set the value
            dictionaryList[key] = valueChanged;

            // save() writes the whole object, every key of every dictionary it owns, not just this
            // key.
            if (saveNow) save(); else if (isLogDetailed) log("Not saving to database now! Key: " + key);

            if (isLogDetailed) log(report);
        }
        else
        {
            if (isLogDetailed) log("Cannot find key " + key + ", in dictionary " + dictionaryList.GetType().FullName);
        }
    }

    //ENUM

    //To save a enum, we can only save his index value, and after user the name to transform back to enum
    protected void setEnum<T>(string enumElementName, ref T enumReference, bool saveNow)
    {
        //Search all enums for this data for mathing name
        Array values = Enum.GetValues(enumReference.GetType());
        foreach (T enumValue in values)
        {
            if (enumValue.ToString().Equals(enumElementName))
            {
                if (isLogDetailed) log("Found matching enum for " + enumElementName);

                //Set data
                enumReference = enumValue;
                break;
            }
        }

        //Save? or whait for later?
        //We need secure save, hen do an power off in-game, to save current data 
        if (saveNow) save(); else if (isLogDetailed) log("Not saving to database now! Key: " + enumElementName);
    }
}
