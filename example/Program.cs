using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for one level: builds its objects with the scripts of src/ on the engine
/// stand-in in stubs/, then runs the player loop until the Exit button quits.
/// </summary>
public class Program
{
    public static void Main()
    {
        BuildGV();
        GV.CurrentEpisode = GV.Episode;
        Debug.Log("Episode " + GV.Episode);

        GameObject finger = new GameObject("Finger");
        BuildStartButton(new Vector3(2, -3, 0), new Vector2(4, 2));

        Text lives = Label<Lives>("Lives");
        Text level = Label<LevelText>("LevelText");

        GameObject spawner = Inactive("Spawner");
        GenerateObjects generate = spawner.AddComponent<GenerateObjects>();
        generate.BodyGenerate = Body("Body");
        generate.PositionOfGenerate = new Vector3(0, 4, 0);
        generate.ForceMultiplier = 100;
        generate.ForceDirectionAngle = 90;
        generate.RandomDeviationOfForceDirection = 15;
        spawner.SetActive(true);

        Exit exit = new GameObject("Exit").AddComponent<Exit>();
        for (int frame = 1; Application.isPlaying; ++frame)
        {
            Player.Frame(0.1f);
            if (frame == 3)
            {
                GV.GamesStarts = true;
            }
            if (frame == 33)
            {
                // The level is won: the next one opens, and the Exit button saves and quits.
                GV.Episode = GV.CurrentEpisode + 1;
                exit.exit();
            }
        }

        Vector3 position = finger.transform.position;
        Debug.Log("Lives label: " + lives.text + ", level label: " + level.text);
        Debug.Log("Finger at (" + position.x + ", " + position.y + ", " + position.z + ")");
        Debug.Log("Spawned bodies: " + Spawned.bodies.Count);
        Vector2 force = Spawned.bodies[0].totalForce;
        Debug.Log("First force: (" + force.x + ", " + force.y + ")");
    }

    /// <summary>
    /// A GV wired to its music, two sounds, two fingers and two preview particle systems, and the
    /// replay button.
    /// </summary>
    public static GV BuildGV()
    {
        GameObject obj = Inactive("GV");
        GV gv = obj.AddComponent<GV>();
        gv.music = new GameObject("Music").AddComponent<AudioSource>().gameObject;
        gv.sounds = Group<AudioSource>("Sounds");
        gv.fingerS = Group<ParticleSystemRenderer>("Fingers");
        gv.previewParticleSystemS = Group<ParticleSystemRenderer>("Previews");
        gv.VideoReplayBtn = new GameObject("VideoReplay").AddComponent<Button>().gameObject;
        obj.SetActive(true);
        return gv;
    }

    /// <summary>
    /// A start button of that size centred on that point, which puts the object named Finger on it.
    /// </summary>
    public static GameObject BuildStartButton(Vector3 centre, Vector2 size)
    {
        GameObject button = Inactive("StartButton");
        RectTransform rect = button.AddComponent<RectTransform>();
        rect.position = centre;
        rect.sizeDelta = size;
        button.AddComponent<StartButton>();
        button.SetActive(true);
        return button;
    }

    static GameObject Group<T>(string name) where T : Component, new()
    {
        GameObject parent = new GameObject(name);
        for (int i = 0; i < 2; ++i)
        {
            new GameObject(name + i).AddComponent<T>().transform.parent = parent.transform;
        }
        return parent;
    }

    public static GameObject Inactive(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }

    public static Text Label<T>(string name) where T : Component, new()
    {
        GameObject obj = Inactive(name);
        Text text = obj.AddComponent<Text>();
        obj.AddComponent<T>();
        obj.SetActive(true);
        return text;
    }

    /// <summary>
    /// The body that a spawner copies; Spawned.bodies lists the copies.
    /// </summary>
    public static GameObject Body(string name)
    {
        GameObject body = new GameObject(name);
        Rigidbody2D rigidbody = body.AddComponent<Rigidbody2D>();
        body.AddComponent<Spawned>();
        Spawned.bodies.Remove(rigidbody);
        return body;
    }
}

/// <summary>
/// Lists each copy of a body as the engine wakes it.
/// </summary>
public class Spawned : MonoBehaviour
{
    public static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();

    void Awake()
    {
        bodies.Add(GetComponent<Rigidbody2D>());
    }
}
