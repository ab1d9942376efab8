/*
 * Estimates the 2D velocity of GameObjectGetVelocity by sampling its position every 0.2 seconds.
 * SetVelocity copies that estimate onto GameObjectSetVelocity's Rigidbody2D, but only while that
 * object's HingeJoint2D is enabled. RopeActivator relies on this, calling it just before it
 * releases the joint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetSetVelocity : MonoBehaviour
{
    public GameObject GameObjectGetVelocity;
    public GameObject GameObjectSetVelocity;
    /// <summary>
    /// Last and current samples are both set to the same position on enable, so the first speed
    /// computed is zero.
    /// </summary>
    Vector3 LastTrans = new Vector3(0f, 0f, 0f);
    Vector3 CurrentsTrans = new Vector3(0f, 0f, 0f);
    Vector2 LastTrans2D;
    Vector2 CurrentsTrans2D;
    Vector2 speed;

    private void OnEnable()
    {
        LastTrans = GameObjectGetVelocity.transform.position;
        LastTrans2D = Proj2d(LastTrans);
        CurrentsTrans = GameObjectGetVelocity.transform.position;
        CurrentsTrans2D = Proj2d(CurrentsTrans);
        StartCoroutine("update");
    }
    IEnumerator update()
    {
        while (true)
        {
            CurrentsTrans = GameObjectGetVelocity.transform.position;
            CurrentsTrans2D = Proj2d(CurrentsTrans);
            // Displacement divided by the nominal interval, not the measured elapsed time. A move
            // from (0, 0) to (1, 0.5) gives (5, 2.5).
            speed = (CurrentsTrans2D - LastTrans2D) / 0.2f;

            // This is re-read in the same frame, so it equals the current sample and becomes the
            // baseline for the next tick.
            LastTrans = GameObjectGetVelocity.transform.position;
            LastTrans2D = Proj2d(LastTrans);
            yield return new WaitForSeconds(0.2f);
        }
    }

    Vector2 Proj2d(Vector3 input)
    {
        return new Vector2(input.x, input.y);
    }

    /// <summary>
    /// Does nothing without an enabled hinge joint, so calling it after the joint is disabled
    /// leaves the body's velocity untouched.
    /// </summary>
    public void SetVelocity()
    {
        if (GameObjectSetVelocity.GetComponent<HingeJoint2D>() != null)
        {
            if (GameObjectSetVelocity.GetComponent<HingeJoint2D>().enabled == true)
            {
                GameObjectSetVelocity.GetComponent<Rigidbody2D>().velocity = speed;
            }
        }
    }
}
