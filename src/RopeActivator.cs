/*
 * After the game has started, any object entering this trigger releases Box from its hinge joint,
 * carrying over its tracked velocity.
 */
using UnityEngine;

public class RopeActivator : MonoBehaviour
{
    public GameObject Box;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (GV.GamesStarts)
        {
            Debug.Log("in");

            // The velocity must be set first, because SetVelocity applies only while the hinge
            // joint is still enabled.
            Box.GetComponent<GetSetVelocity>().SetVelocity();
            Box.GetComponent<HingeJoint2D>().enabled = false;
        }
    }
}
