/*
 * While any object stays in this trigger after the game has started, moves the Effector in the
 * direction named by EnterColliderString at speed units per second, until it reaches the matching
 * bound.
 */
using UnityEngine;

public class ArrowActivatorEffector : MonoBehaviour
{
    public GameObject Effector;
    public string EnterColliderString = "Up";
    public float speed = 1.0f;
    public float Ymax = 5.0f;
    public float Ymin = -5.0f;
    public float Xmax = 5.0f;
    public float Xmin = -5.0f;
    /// <summary>
    /// This is called once per physics step for each overlapping collider, so two objects inside
    /// move the Effector twice as fast. Here Time.deltaTime is the fixed timestep.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (GV.GamesStarts)
        {
            // Only the exact strings Up, Down, Left and Right move anything. The bound is tested
            // before each step, so the Effector can pass it by one step: y 4.99 plus 1 × 0.02
            // gives 5.01.
            if (EnterColliderString == "Up")
            {
                if (Effector.transform.position.y <= Ymax)
                {
                    // Translate steps along the Effector's own axes, while the bounds test its
                    // world position.
                    Effector.transform.Translate(Vector3.up * Time.deltaTime * speed);
                }
            }
            if (EnterColliderString == "Down")
            {
                if (Effector.transform.position.y >= Ymin)
                {
                    Effector.transform.Translate(Vector3.down * Time.deltaTime * speed);
                }
            }
            if (EnterColliderString == "Left")
            {
                if (Effector.transform.position.x >= Xmin)
                {
                    Effector.transform.Translate(Vector3.left * Time.deltaTime * speed);
                }
            }
            if (EnterColliderString == "Right")
            {
                if (Effector.transform.position.x <= Xmax)
                {
                    Effector.transform.Translate(Vector3.right * Time.deltaTime * speed);
                }
            }
        }
    }
}
