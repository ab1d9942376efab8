/*
 * Keeps the star fixed in place until an object named Finger hits it during a single touch after
 * the game has started. The star then becomes a dynamic body, loses its collider, and is flung
 * up-left with a spin, falling under normal gravity.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
    /// <summary>
    /// Re-enabling the object resets it to a fixed, collidable and weightless state, undoing a
    /// previous hit.
    /// </summary>
    private void OnEnable()
    {
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        Rigidbody2D myRigidbody = gameObject.GetComponent<Rigidbody2D>();
        myRigidbody.isKinematic = true;
        myRigidbody.gravityScale = 0;
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        // Exactly one touch is required, so mouse input or multi-touch never knocks the star down.
        if (Input.touchCount == 1)
        {
            if (GV.GamesStarts)
            {
                if (col.gameObject.name == "Finger")
                {
                    Rigidbody2D myRigidbody = gameObject.GetComponent<Rigidbody2D>();
                    myRigidbody.isKinematic = false;
                    // With the collider off, the falling star passes through everything. The push
                    // is (-50, 50) with a torque of 1000.
                    gameObject.GetComponent<CircleCollider2D>().enabled = false;
                    myRigidbody.AddForce(new Vector2(-1, 1) * 50);
                    myRigidbody.AddTorque(1000.0f);
                    myRigidbody.gravityScale = 1;
                }
            }
        }
    }
}
