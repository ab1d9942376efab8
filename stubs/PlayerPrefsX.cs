// Not Unity's, and served by no registry: a small replacement for the PlayerPrefsX helper, written from
// its callers (GV.cs, Exit.cs). It keeps an int array in PlayerPrefs as one comma-separated string.
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }

    /// <summary>
    /// A key never saved gives an empty array.
    /// </summary>
    public static int[] GetIntArray(string key)
    {
        string saved = PlayerPrefs.GetString(key);
        if (saved == "")
        {
            return new int[0];
        }
        return System.Array.ConvertAll(saved.Split(','), int.Parse);
    }
}
