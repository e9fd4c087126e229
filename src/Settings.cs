/*
 * Holds the player's settings: control type, hand type, and a world draw distance level that sets
 * two float distances. setUpAllSettings only fixes the target frame rate at 60. Callers set the
 * other values, either through enum-taking setters for stored values or through name-matching
 * setters for UI input.
 */
using System;
using UnityEngine;

public class Settings : MonoBehaviour {

	//********************* ENUM ***********************

	public enum WorldDrawDistance {OLD_GENERATION = 0, OPTIMUM = 1, EXTREME = 2};
	public enum ControlType {WHEEL = 0, ARROW = 1, TILT = 2};
	public enum HandType {RIGHT = 0, LEFT = 1};
	
	public const String KEY_SETTINGS_WORLDDRAWDISTANCE = "KeySettingsWorldDrawDistance";
	public const String KEY_SETTINGS_CONTROLTYPE = "KeySetiingsControlType";
	public const String KEY_SETTINGS_HANDTYPE = "KeySettingsHandType";

	//********************* VARIABLES ***********************

	public ControlType controlType;
	public HandType handType;

	/// <summary>
	/// Defaults match the OPTIMUM branch of setWorldDrawDistance: 130 for the free world and 160
	/// for the challenge world.
	/// </summary>
	public WorldDrawDistance worldDrawDistance = WorldDrawDistance.OPTIMUM;
	public float worldDrawDistanceFreeWorld = 130;
	public float worldDrawDistanceChallangeWorld = 160;

	//********************* INSTANCE METHODS ***********************

	public void setUpAllSettings() {
		setNoneDataBaseSettings();
	}

	private void setNoneDataBaseSettings() {
		setFPS();
	}

	private void setFPS() {
		Application.targetFrameRate = 60;
	}

	/// <summary>
	/// Each level sets both distances together; for example, EXTREME gives 225 for the free world
	/// and 200 for the challenge world. A cast value outside the enum leaves the old distances in
	/// place.
	/// </summary>
	public void setWorldDrawDistance(WorldDrawDistance wdd) {
		worldDrawDistance = wdd;
		if (worldDrawDistance == WorldDrawDistance.OLD_GENERATION) {
			worldDrawDistanceFreeWorld = 110;
        	worldDrawDistanceChallangeWorld = 125;
		}else if (worldDrawDistance == WorldDrawDistance.OPTIMUM) {
			worldDrawDistanceFreeWorld = 130;
        	worldDrawDistanceChallangeWorld = 160;
		}else if (worldDrawDistance == WorldDrawDistance.EXTREME) {
			worldDrawDistanceFreeWorld = 225;
        	worldDrawDistanceChallangeWorld = 200;
		}
	}

	public void setControlTypeFromDatabase(ControlType ct) {
		controlType = ct;
	}

	public void setControlTypeFromUI(String name) {
		// Compares the name case-sensitively with each enum name: "TILT" selects TILT, while
		// "tilt" or an unknown name logs every attempt and leaves controlType unchanged.
		foreach (ControlType ct in Enum.GetValues(typeof(ControlType))) {
			MasterDebug.log("Name send: " + name + "- CT try to match: " + ct.ToString());
			if (ct.ToString().Equals(name)) {
				controlType = ct;			
				break;
			}
		}
	}

	public void setHandTypeFromDatabase(HandType ht) {
		handType = ht;
	}

	public void setHandTypeFromUI(String name) {
		foreach (HandType ht in Enum.GetValues(typeof(HandType))) {
			MasterDebug.log("Name send: " + name + "- HT try to match: " + ht.ToString());
			if (ht.ToString().Equals(name)) {
				handType = ht;			
				break;
			}
		}
	}
}
