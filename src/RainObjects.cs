using UnityEngine;

public class RainObjects : MonoBehaviour
{
    public GameObject BodyPref;
    GameObject body;

    private void Start()
    {
        Destroy(body, 1);
    }
    private void Update()
    {
        // Spawns one body every frame while the game runs, at a random x from -10 to 10 and a
        // fixed height of 5.8, and destroys it a second later.
        if (GV.GamesStarts)
        {
            body = Instantiate(BodyPref, new Vector3(Random.Range(-10f, 10f), 5.8f, 0),
                Quaternion.identity) as GameObject;
            Destroy(body, 1);
        }

    }
}
