/*
 * Holds the door Animator's bool EnterExitColliderString true while counted objects are inside
 * this trigger. It clears the bool when an exit leaves the count at zero.
 */
using UnityEngine;

public class DoorActivator : MonoBehaviour
{
    public GameObject DoorAnimation;
    public string EnterExitColliderString = "Up";
    /// <summary>
    /// Reset on every enable, so a reactivated level starts with nothing counted as inside.
    /// </summary>
    int AllreadyInside = 0;
    private void OnEnable()
    {
        AllreadyInside = 0;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (GV.GamesStarts)
        {
            DoorAnimation.GetComponent<Animator>().SetBool(EnterExitColliderString, true);
            AllreadyInside++;
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (AllreadyInside > 0)
        {
            AllreadyInside--;
        }
        // This check runs on every exit, including exits of objects that entered before the game
        // started and were never counted.
        if (AllreadyInside == 0)
        {
            DoorAnimation.GetComponent<Animator>().SetBool(EnterExitColliderString, false);
        }
    }
}
