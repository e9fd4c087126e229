/*
 * Supplies random vehicle tints from three fixed palettes that setUpColors builds. getRandomColor
 * picks a uniform index into the chosen list, so a colour listed several times comes up
 * proportionally more often. The lists are static and stay null until setUpColors runs, so any
 * call made before it throws.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public static class VehicleColors {
	
	//*********************** ENUMS ***********************
    public enum ColorChoice  {ANY = 0, VIVID = 1, DARK = 2 };
	
	//*********************** VARIABLES ***********************
	private static List<Color> anyColorsList;
    /// <summary>
    /// Each setup call replaces its list with a new one, so repeated setUpColors calls do not make
    /// the lists grow.
    /// </summary>
    private static List<Color> vividColorsList;
    private static List<Color> darkColorsList;

	//*********************** STATIC METHODS ***********************

	public static Color getRandomColor(ColorChoice colorChoice) {
        // White is returned only for a choice value outside the three enum members.
        Color color = new Color(1, 1, 1, 1);
        if (colorChoice == ColorChoice.ANY) {
            // The integer Range excludes its maximum, so the index runs from 0 to Count - 1. An
            // empty list would give 0, and the lookup would throw.
            int index = UnityEngine.Random.Range(0, anyColorsList.Count);
            color = anyColorsList[index];
        }else if (colorChoice == ColorChoice.VIVID) {
            int index = UnityEngine.Random.Range(0, vividColorsList.Count);
            color = vividColorsList[index];
        }else if (colorChoice == ColorChoice.DARK) {
            int index = UnityEngine.Random.Range(0, darkColorsList.Count);
            color = darkColorsList[index];
        }    
        return color;
    }

    public static void setUpColors() {
    	// Order matters: the ANY list copies the other two, so it must be built last.
    	setUpVividColors();
        setUpDarkColors();
        setUpAnyColors();
    }

    private static void setUpAnyColors() {
        anyColorsList = new List<Color>();
        // ANY holds the 29 vivid entries followed by the 34 dark ones, 63 in all, duplicates
        // included. Grey 193, for example, appears 7 times, about 11%.
        for (var i = 0; i < vividColorsList.Count; i++) {
            anyColorsList.Add(vividColorsList[i]);
        }
        for (var i = 0; i < darkColorsList.Count; i++) {
            anyColorsList.Add(darkColorsList[i]);
        }
    }

    private static void setUpVividColors() {
        vividColorsList = new List<Color>();
        // Grey 193 and grey 230 each appear four times among these 29 entries, so each is drawn
        // with probability 4/29, about 14%.
        vividColorsList.Add(getColorFrom255(255, 255, 255));
        vividColorsList.Add(getColorFrom255(245, 245, 245));
        vividColorsList.Add(getColorFrom255(255, 171, 0));
        vividColorsList.Add(getColorFrom255(193, 193, 193));
        vividColorsList.Add(getColorFrom255(230, 230, 230));
        vividColorsList.Add(getColorFrom255(159, 199, 0));
        vividColorsList.Add(getColorFrom255(0, 199, 179));
        vividColorsList.Add(getColorFrom255(195, 58, 0));
        vividColorsList.Add(getColorFrom255(255, 196, 0));
        vividColorsList.Add(getColorFrom255(255, 230, 0));
        vividColorsList.Add(getColorFrom255(255, 68, 0));
        vividColorsList.Add(getColorFrom255(195, 186, 56));
        vividColorsList.Add(getColorFrom255(255, 255, 0));
        vividColorsList.Add(getColorFrom255(209, 14, 0));
        vividColorsList.Add(getColorFrom255(191, 105, 30));
        vividColorsList.Add(getColorFrom255(220, 103, 0));
        vividColorsList.Add(getColorFrom255(55, 115, 20));
        vividColorsList.Add(getColorFrom255(115, 7, 137));
        vividColorsList.Add(getColorFrom255(149, 198, 16));
        vividColorsList.Add(getColorFrom255(131, 216, 205));
        vividColorsList.Add(getColorFrom255(35, 210, 0));
        vividColorsList.Add(getColorFrom255(188, 119, 1));
        vividColorsList.Add(getColorFrom255(189, 95, 0));
        vividColorsList.Add(getColorFrom255(193, 193, 193));
        vividColorsList.Add(getColorFrom255(230, 230, 230));
        vividColorsList.Add(getColorFrom255(193, 193, 193));
        vividColorsList.Add(getColorFrom255(230, 230, 230));
        vividColorsList.Add(getColorFrom255(193, 193, 193));
        vividColorsList.Add(getColorFrom255(230, 230, 230));
    }

    private static void setUpDarkColors() {
        darkColorsList = new List<Color>();
        // Of these 34 entries, grey 193 appears three times, and grey 230, grey 120, 195,186,56
        // and 55,115,20 appear twice each, so they are drawn more often. Several entries also
        // occur in the vivid list, which repeats them again in ANY.
        darkColorsList.Add(getColorFrom255(255, 255, 255));
        darkColorsList.Add(getColorFrom255(245, 245, 245));
        darkColorsList.Add(getColorFrom255(225, 225, 225));
        darkColorsList.Add(getColorFrom255(180, 30, 30));
        darkColorsList.Add(getColorFrom255(131, 78, 42));
        darkColorsList.Add(getColorFrom255(255, 171, 0));
        darkColorsList.Add(getColorFrom255(193, 193, 193));
        darkColorsList.Add(getColorFrom255(150, 150, 150));
        darkColorsList.Add(getColorFrom255(120, 120, 120));
        darkColorsList.Add(getColorFrom255(120, 120, 120));
        darkColorsList.Add(getColorFrom255(75, 75, 75));
        darkColorsList.Add(getColorFrom255(195, 186, 56));
        darkColorsList.Add(getColorFrom255(55, 115, 20));
        darkColorsList.Add(getColorFrom255(114, 66, 18));
        darkColorsList.Add(getColorFrom255(121, 98, 75));
        darkColorsList.Add(getColorFrom255(6, 91, 122));
        darkColorsList.Add(getColorFrom255(74, 41, 94));
        darkColorsList.Add(getColorFrom255(10, 74, 94));
        darkColorsList.Add(getColorFrom255(104, 94, 6));
        darkColorsList.Add(getColorFrom255(104, 32, 6));
        darkColorsList.Add(getColorFrom255(154, 15, 0));
        darkColorsList.Add(getColorFrom255(16, 101, 138));
        darkColorsList.Add(getColorFrom255(141, 141, 8));
        darkColorsList.Add(getColorFrom255(255, 68, 0));
        darkColorsList.Add(getColorFrom255(195, 186, 56));
        darkColorsList.Add(getColorFrom255(255, 255, 0));
        darkColorsList.Add(getColorFrom255(209, 14, 0));
        darkColorsList.Add(getColorFrom255(191, 105, 30));
        darkColorsList.Add(getColorFrom255(220, 103, 0));
        darkColorsList.Add(getColorFrom255(55, 115, 20));
        darkColorsList.Add(getColorFrom255(193, 193, 193));
        darkColorsList.Add(getColorFrom255(230, 230, 230));
        darkColorsList.Add(getColorFrom255(193, 193, 193));
        darkColorsList.Add(getColorFrom255(230, 230, 230));
    }

    private static Color getColorFrom255(float r, float g, float b) {
    	// Scales 0–255 channels to Unity's 0–1 range with full alpha; for example, 255,171,0
    	// becomes about 1, 0.671, 0.
    	return new Color(r / 255f, g / 255f, b / 255f, 1);
    }
}
