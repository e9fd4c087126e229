/*
 * Static wrapper around ES2 storage. The typed save methods write one value under a string key.
 * The typed load methods return the stored value when the key exists; otherwise they return the
 * caller's default, and can first write that default so later loads find the key. When the key is
 * missing and saving is off, the list and dictionary loaders return null instead of the default.
 * deleteDatabase passes the persistent data folder path to ES2.Delete, and log discards every
 * message.
 */
using UnityEngine;
using System.Collections.Generic;

public class DB {

	public static void saveDataInt(string key,int newValue){
		ES2.Save<int> (newValue, key);
		log ("Saved data (Key: " + key + " - Value: " + newValue + ")");
	}

	public static void saveDataFloat(string key,float newValue){
		ES2.Save<float> (newValue, key);
		log ("Saved data (Key: " + key + " - Value: " + newValue + ")");
	}

	public static void saveDataBool(string key,bool newValue){
		ES2.Save<bool> (newValue, key);
		log ("Saved data (Key: " + key + " - Value: " + newValue + ")");
	}

	public static void saveDataList<T>(string key,List<T> newValue){
		ES2.Save<T> (newValue, key);
		log ("Saved data (Key: " + key + " - Value: " + newValue + ")");
	}

	public static void saveDataDictionary<K,V>(string key,Dictionary<K,V> newValue){
		ES2.Save<K,V> (newValue, key);
		log ("Saved data (Key: " + key + " - Value: " + newValue + ")");
	}

	/// <summary>
	/// An existing key always wins over defaultValue. With saveDefaultValueNow the
	/// default is written, so later loads find the key.
	/// </summary>
	public static int loadDataInt(string key,int defaultValue,bool saveDefaultValueNow){
		if (ES2.Exists (key)) {
			int value = ES2.Load<int> (key);
			log ("Loaded data (Key: " + key + " - Value: " + value + ")");
			return value;
		}

		// Example: loadDataInt("coins", 0, false) on a missing key returns 0 and writes nothing.
		// With true it also saves 0, so the next call takes the ES2 branch above.
		if (!saveDefaultValueNow) {
			log ("Cannot load (NOT EXIST): " + key);
			return defaultValue;
		}

		log ("Cannot load, but creating and saving with default");
		saveDataInt (key, defaultValue);
		return defaultValue;
	}

	public static float loadDataFloat(string key,float defaultValue,bool saveDefaultValueNow){
		if (ES2.Exists (key)) {
			float value = ES2.Load<float> (key);
			log ("Loaded data (Key: " + key + " - Value: " + value + ")");
			return value;
		}

		if (!saveDefaultValueNow) {
			log ("Cannot load (NOT EXIST): " + key);
			return defaultValue;
		}

		log ("Cannot load, but creating and saving with default");
		saveDataFloat (key, defaultValue);
		return defaultValue;
	}

	public static bool loadDataBool(string key,bool defaultValue,bool saveDefaultValueNow){
		if (ES2.Exists (key)) {
			bool value = ES2.Load<bool> (key);
			log ("Loaded data (Key: " + key + " - Value: " + value + ")");
			return value;
		}

		if (!saveDefaultValueNow) {
			log ("Cannot load (NOT EXIST): " + key);
			return defaultValue;
		}

		log ("Cannot load, but creating and saving with default");
		saveDataBool (key, defaultValue);
		return defaultValue;
	}

	public static List<T> loadDataList<T>(string key,List<T> defaultValue,bool saveDefaultValueNow){
		if (ES2.Exists (key)) {
			List<T> value = ES2.LoadList<T> (key);
			log ("Loaded data (Key: " + key + " - Value: " + value + ")");
			return value;
		}

		if (!saveDefaultValueNow) {
			log ("Cannot load (NOT EXIST): " + key);
			// Unlike the int, float and bool loaders, this returns null rather than defaultValue,
			// so callers must handle null.
			return null;
		}

		log ("Cannot load, but creating and saving with default");
		// With saving on, the caller's own list object is both written and returned.
		saveDataList<T> (key, defaultValue);
		return defaultValue;
	}

	public static Dictionary<KT,VT> loadDataDictionary<KT,VT>(string key,Dictionary<KT,VT> defaultValue,bool saveDefaultValueNow){
		if (ES2.Exists (key)) {
			Dictionary<KT,VT> value = ES2.LoadDictionary<KT,VT> (key);
			log ("Loaded data (Key: " + key + " - Value: " + value + ")");
			return value;
		}

		if (!saveDefaultValueNow) {
			log ("Cannot load (NOT EXIST): " + key);
			return null;
		}

		log ("Cannot load, but creating and saving with default");
		saveDataDictionary<KT,VT> (key, defaultValue);
		return defaultValue;
	}

	public static void deleteDatabase(){
		log ("WARNING! Deleteing database...");
		ES2.Delete (Application.persistentDataPath + "/");
	}

	public static bool isExist(string key){
		return ES2.Exists (key);
	}

	/// <summary>
	/// The body is empty, so every log call in this class does nothing and none of the messages
	/// above appear.
	/// </summary>
	private static void log(string info){
	}
}
