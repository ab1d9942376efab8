/*
 * Gives the Rigidbody2D one kick of linear and angular velocity, either fixed or random, on the
 * first frame after the game has started following each enable.
 */
using UnityEngine;

public class RigidbodyStaringVelocity : MonoBehaviour
{
    public Vector2 StartingVelocity;
    public float StartingAngle;
    public bool random;
    /// <summary>
    /// Set on enable and cleared after one application, so re-enabling the object arms it again.
    /// </summary>
    bool armed = false;
    private void OnEnable()
    {
        armed = true;
    }
    private void Update()
    {
        if (GV.GamesStarts && armed)
        {
            if (random)
            {
                // Each velocity component is drawn from -10 to 10, and the angular velocity is
                // drawn from -10 to 10 degrees per second.
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-10f, 10f),
                    Random.Range(-10f, 10f));
                gameObject.GetComponent<Rigidbody2D>().angularVelocity = Random.Range(-10f, 10f);
            }
            else
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = StartingVelocity;
                gameObject.GetComponent<Rigidbody2D>().angularVelocity = StartingAngle;
            }
            armed = false;
        }
    }
}
