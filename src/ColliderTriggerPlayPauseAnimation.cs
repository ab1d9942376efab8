/*
 * Runs the Rotator's Animator only while the counter of objects inside this trigger is above zero.
 * It pauses the animation when an exit brings the count back to zero.
 */
using UnityEngine;

public class ColliderTriggerPlayPauseAnimation : MonoBehaviour
{
    public GameObject Rotator;
    /// <summary>
    /// Entries are counted only after the game has started, but exits are counted at any time. The
    /// count is floored at zero and reset on every enable.
    /// </summary>
    int AllreadyInside = 0;
    private void OnEnable()
    {
        AllreadyInside = 0;
        Rotator.GetComponent<Animator>().enabled = false;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (GV.GamesStarts)
        {
            Debug.Log("Play");
            Rotator.GetComponent<Animator>().enabled = true;
            AllreadyInside++;
            Debug.Log("AllreadyInside = " + AllreadyInside);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        Debug.Log("Exit from collider");
        // Clamping keeps an uncounted exit from making the count negative.
        if (AllreadyInside > 0)
        {
            AllreadyInside--;
        }
        if (AllreadyInside == 0)
        {
            Debug.Log("Stop");
            Debug.Log("AllreadyInside = " + AllreadyInside);
            Rotator.GetComponent<Animator>().enabled = false;
        }
    }
}
