/*
 * Exposes a public method that deactivates this GameObject when called.
 */
using UnityEngine;

public class Logo : MonoBehaviour {
    public void disable()
    {
        gameObject.SetActive(false);
    }
}
