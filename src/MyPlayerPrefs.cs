/*
 * Shared static key strings for unlocked levels, stars and coins.
 */
using UnityEngine;
public class MyPlayerPrefs{

    public static string levelsUnlocked = "LevelsUnlocked";
    public static string stars = "Stars";
    public static string coins = "Coins";

}
