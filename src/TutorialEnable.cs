/*
 * Awake shows TutorialCanvas when GV.Instructions is 2, and each enable hides it when the value is
 * 1. Any other value leaves the canvas as it was.
 */
using UnityEngine;

public class TutorialEnable : MonoBehaviour {
    public GameObject TutorialCanvas;
	// Use this for initialization
	void Awake ()
    {
        if (GV.Instructions == 2)
        {
            TutorialCanvas.SetActive(true);
        }
    }
    private void OnEnable()
    {
        if (GV.Instructions == 1)
        {
            TutorialCanvas.SetActive(false);
        }
    }
}
