// Stand-in for PlayerPrefsX, a PlayerPrefs add-on: a string array (nulls kept) in one string.
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsX
{
    public static string[] GetStringArray(string key) =>
        PlayerPrefs.HasKey(key) ? JsonSerializer.Deserialize<string[]>(PlayerPrefs.GetString(key)) : new string[0];

    public static bool SetStringArray(string key, string[] stringArray)
    {
        PlayerPrefs.SetString(key, JsonSerializer.Serialize(stringArray));
        return true;
    }
}
