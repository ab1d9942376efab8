/*
 * Once the game has started, any object entering this trigger sets the door Animator's bool named
 * EnterColliderString to SetBoolValue. Leaving the trigger changes nothing.
 */
using UnityEngine;

public class ArrowActivatorDoor : MonoBehaviour
{
    public GameObject DoorAnimation;
    public string EnterColliderString = "Up";
    public bool SetBoolValue = true;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (GV.GamesStarts)
        {
            DoorAnimation.GetComponent<Animator>().SetBool(EnterColliderString, SetBoolValue);
        }
    }
}
