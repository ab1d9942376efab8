/*
 * Shows GV.CurrentEpisode in this object's Text on every enable, formatted with an E prefix and
 * two digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelText : MonoBehaviour {
    private void OnEnable()
    {
        gameObject.GetComponent<Text>().text = EpisNumb(GV.CurrentEpisode);
    }
    string EpisNumb(int epis)
    {
        string res = string.Empty;
        // Pads to two digits: 7 gives E07 and 12 gives E12. Values of 100 or more would produce
        // three digits.
        if (epis < 10)
        {
            res = "E0" + epis;
        }
        else
        {
            res = "E" + epis;
        }
        return res;
    }
}
