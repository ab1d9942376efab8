/*
 * Sets the gravity scale of every listed Rigidbody2D to SetGravityScale. This happens on enable
 * when DefaultGravityScale is ticked, and on each physics step while anything overlaps this
 * trigger after the game has started. Nothing restores the old scale on exit.
 */
using UnityEngine;

public class GravityActivator : MonoBehaviour
{
    public GameObject[] ObjEffectByGravity;
    public float SetGravityScale;
    public bool DefaultGravityScale;
    private void OnEnable()
    {
        // This applies regardless of GV.GamesStarts, giving the bodies their scale before play
        // begins.
        if (DefaultGravityScale)
        {
            foreach (var obj in ObjEffectByGravity)
            {
                obj.GetComponent<Rigidbody2D>().gravityScale = SetGravityScale;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (GV.GamesStarts)
        {
            foreach (var obj in ObjEffectByGravity)
            {
                obj.GetComponent<Rigidbody2D>().gravityScale = SetGravityScale;
            }
        }

    }
    /// <summary>
    /// Reapplying on every stay step overrides any other component that changed the scale
    /// meanwhile.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (GV.GamesStarts)
        {
            foreach (var obj in ObjEffectByGravity)
            {
                obj.GetComponent<Rigidbody2D>().gravityScale = SetGravityScale;
            }
        }
    }
}
