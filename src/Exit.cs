/*
 * Writes the episode and the stars array to PlayerPrefs, flushes them with Save, then quits the
 * application, which has no effect in the editor.
 */
using UnityEngine;

public class Exit : MonoBehaviour {
    public void exit()
    {
        PlayerPrefs.SetInt("episode", GV.Episode);
        PlayerPrefsX.SetIntArray("Stars", GV.Stars);
        PlayerPrefs.Save();
        Debug.Log("Exit from App");
        Application.Quit();
    }
}
