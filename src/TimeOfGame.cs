/*
 * On enable, finds this object's index among its parent's children and stores TimeGame in GV.Times
 * at that index. The third child, for example, writes GV.Times[2].
 */
using UnityEngine;

public class TimeOfGame : MonoBehaviour {
    public float TimeGame = 10;
    private void OnEnable()
    {
        Transform current = gameObject.transform;
        Transform parent = gameObject.transform.parent;
        int ChildNumber = parent.childCount;
        Debug.Log("ChildNumber = " + ChildNumber);
        // The object needs a parent, and its index must be below 45 to fit GV.Times.
        for (int i = 0; i < ChildNumber; ++i)
        {
            if (parent.GetChild(i) == current)
            {
                GV.Times[i] = TimeGame;
                // Logs the position counted from 1.
                Debug.Log(i + 1);
            }
        }
    }
}
