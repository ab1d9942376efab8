/*
 * Deletes every PlayerPrefs key and returns the progress statics in GV to their starting values.
 * The option toggles in memory are left as they are.
 */
using UnityEngine;

public class Reset : MonoBehaviour {
    public void reset () {
        PlayerPrefs.DeleteAll();
        GV.Episode = 1;
        GV.Stars = new int[GV.NumberOfGames];
        GV.DeathsPerEpisode = new int[GV.NumberOfGames];
        GV.Deaths = 0;
        GV.Lives = GV.NumberOfGames + 5;
        GV.Unlock = 0;
    }
}
