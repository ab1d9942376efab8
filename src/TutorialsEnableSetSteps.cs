/*
 * Each time this object is enabled, shows Step1 and hides Step2 and Step3, so the sequence
 * restarts at its first step.
 */
using UnityEngine;

public class TutorialsEnableSetSteps : MonoBehaviour {
    public GameObject Step1;
    public GameObject Step2;
    public GameObject Step3;
    private void OnEnable()
    {
        Step1.SetActive(true);
        Step2.SetActive(false);
        Step3.SetActive(false);
    }
}
