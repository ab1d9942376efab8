using UnityEngine;

/// <summary>
/// The class has no behaviour.
/// </summary>
public class EpisodeButtons : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
