// Stand-in for the PlayerPrefsX plugin: int and bool arrays kept in PlayerPrefs, as text.
using System;
using UnityEngine;

public class PlayerPrefsX
{
    public static bool SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
        return true;
    }

    /// <summary>
    /// An empty array when the key holds none.
    /// </summary>
    public static int[] GetIntArray(string key)
    {
        string text = PlayerPrefs.GetString(key);
        return text == "" ? new int[0] : Array.ConvertAll(text.Split(','), int.Parse);
    }

    public static bool SetBoolArray(string key, bool[] boolArray)
    {
        return SetIntArray(key, Array.ConvertAll(boolArray, b => b ? 1 : 0));
    }

    public static bool[] GetBoolArray(string key)
    {
        return Array.ConvertAll(GetIntArray(key), i => i != 0);
    }
}
