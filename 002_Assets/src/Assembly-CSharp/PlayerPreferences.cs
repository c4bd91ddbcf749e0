/*
 * Holds the male and female prefab names and reads booleans out of PlayerPrefs.
 */
using UnityEngine;

public class PlayerPreferences
{
    public static PlayerPreferences main = new PlayerPreferences();

    public string malePrefabName = "Male";
    public string femalePrefabName = "Female";

    public bool GetBool(string key, bool defaultValue)
    {
        // True is stored as 1. Any other stored int, such as 2, reads as false, and a missing key
        // gives defaultValue.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public string getMalePrefabName()
    {
        return malePrefabName;
    }

    public string getFemalePrefabName()
    {
        return femalePrefabName;
    }
}
