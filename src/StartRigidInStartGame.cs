/*
 * Every frame, sets this object's gravity scale to GravityScaleAfterStart while GV.GamesStarts is
 * true and to GravityScaleBeforeStart otherwise. The scale therefore reverts whenever the flag
 * goes back to false.
 */
using UnityEngine;

public class StartRigidInStartGame : MonoBehaviour
{
    public float GravityScaleBeforeStart;
    public float GravityScaleAfterStart = 5;
    // Update is called once per frame
    void Update()
    {
        if (GV.GamesStarts)
        {
            gameObject.GetComponent<Rigidbody2D>().gravityScale = GravityScaleAfterStart;
        }
        else
        {
            gameObject.GetComponent<Rigidbody2D>().gravityScale = GravityScaleBeforeStart;
        }
    }
}
