/*
 * Exposes public methods that turn this object's CircleCollider2D off and back on. Nothing in this
 * class calls them itself.
 */
using UnityEngine;

public class DisableColliderEvent : MonoBehaviour
{

    public void DisableCollider()
    {
        GetComponent<CircleCollider2D>().enabled = false;
    }
    public void EnableCollider()
    {
        GetComponent<CircleCollider2D>().enabled = true;
    }
}
