/*
 * Starts a looping coroutine on enable. After the game has started, it spawns a BodyGenerate copy
 * at PositionOfGenerate every GenerateTime seconds and pushes it with a force of fixed size at a
 * randomly jittered angle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GenerateObjects : MonoBehaviour
{
    public GameObject BodyGenerate;
    public Vector3 PositionOfGenerate;
    public float ForceMultiplier;
    public float GenerateTime = 0.5f;
    public float ForceDirectionAngle;
    public float RandomDeviationOfForceDirection;
    private GameObject generateObj;
    float phi;
    private void OnEnable()
    {
        // Deactivating the GameObject stops the coroutine, and each enable starts a fresh one.
        StartCoroutine("Generate");
    }
    IEnumerator Generate()
    {
        while (true)
        {
            if (GV.GamesStarts)
            {
                generateObj = Instantiate(BodyGenerate, PositionOfGenerate, Quaternion.identity) as GameObject;
                // Degrees become radians. With angle 90 and deviation 15, phi falls between 75°
                // and 105°, and a multiplier of 100 at exactly 90° gives the force (0, 100).
                phi = (ForceDirectionAngle + Random.Range(-RandomDeviationOfForceDirection,
                    RandomDeviationOfForceDirection)) * Mathf.PI / 180;
                generateObj.GetComponent<Rigidbody2D>().AddForce(new Vector2(
                    ForceMultiplier * Mathf.Cos(phi), ForceMultiplier * Mathf.Sin(phi)));
            }
            // The loop also waits while the game has not started, so the first spawn can come up
            // to GenerateTime after the start.
            yield return new WaitForSeconds(GenerateTime);
        }
    }
}
