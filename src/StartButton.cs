using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartButton : MonoBehaviour {
    private void OnEnable()
    {
        SetFingerInStartPoint();
    }
    // Безумно долгое сообщение, как перемести пальце на кнопку
    // Пришлось для это сделать корутину на пару кадров
    // так как гуи елемент, пальце отображается в ирилдных координатах
    // а в самом начале обновляется вернная сцены
    public void SetFingerInStartPoint()
    {
        Debug.Log("SetFingerInStartPoint");
        StartCoroutine("RunForSomeFrames");
    }

    /// <summary>
    /// Places the finger on two frames in a row, because on the first frame the UI layout may not
    /// yet have final world corners.
    /// </summary>
    IEnumerator RunForSomeFrames()
    {
        for (int i = 0; i < 2; ++i)
        {
            SetNewPos();
            yield return null;
        }
        yield return null;
    }

    void SetNewPos()
    {
        // GetWorldCorners needs a four-element array: 0 is bottom-left and 2 is top-right, so
        // their mean is the button centre.
        Vector3[] worldCorners = new Vector3[]{
                new Vector3(), new Vector3(), new Vector3(), new Vector3()};
        GetComponent<RectTransform>().GetWorldCorners(worldCorners);
        // This needs an active object named "Finger"; Find returns null for a missing or inactive
        // one. Z is -1 so the finger sits in front.
        GameObject finger = GameObject.Find("Finger");
        finger.transform.position = new Vector3((worldCorners[0][0] + worldCorners[2][0]) * 0.5f,
            (worldCorners[0][1] + worldCorners[2][1]) * 0.5f, -1);
    }

}
