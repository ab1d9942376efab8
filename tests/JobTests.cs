using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each script's job, then the rules the jobs rest on. GV, PlayerPrefs and the
/// scene are static, so each test sets the state it relies on and turns off what would go on running.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Every Send passes this collider as the message argument. No test inspects it, so one shared
    /// instance serves all of them.
    /// </summary>
    static readonly Collider2D other = new GameObject("Other").AddComponent<CircleCollider2D>();
    /// <summary>
    /// Each direction name paired with the unit step the effector tests expect: speed 2 times
    /// deltaTime 0.5 gives a move of exactly 1.
    /// </summary>
    static readonly (string way, Vector3 moved)[] ways =
    {
        ("Up", new Vector3(0, 1, 0)), ("Down", new Vector3(0, -1, 0)),
        ("Left", new Vector3(-1, 0, 0)), ("Right", new Vector3(1, 0, 0))
    };

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test and clears the
    /// flags and spawn list that an earlier test may have left set.
    /// </summary>
    public JobTests()
    {
        GV.GamesStarts = false;
        Input.touchCount = 0;
        Spawned.bodies.Clear();
    }

    /// <summary>
    /// The script on an inactive object, wired, then the object set active, as the engine does it.
    /// </summary>
    static T Enabled<T>(System.Action<T> wire) where T : Component, new()
    {
        // The object starts inactive, so AddComponent runs no Awake or OnEnable. wire then sets
        // the fields, and SetActive(true) runs Awake and OnEnable with them in place. Start still
        // waits for the next Player.Frame.
        GameObject obj = Program.Inactive(typeof(T).Name);
        T script = obj.AddComponent<T>();
        wire(script);
        obj.SetActive(true);
        return script;
    }

    static void Reenable(GameObject obj)
    {
        obj.SetActive(false);
        obj.SetActive(true);
    }

    static void Send(GameObject obj, params string[] messages)
    {
        foreach (string message in messages)
        {
            obj.SendMessage(message, other);
        }
    }

    /// <summary>
    /// Puts every setting at a known value so the assertions can tell whether a saved value
    /// replaced it.
    /// </summary>
    static void DefaultSettings()
    {
        GV.Music = GV.Sound = GV.Antialiasing = GV.Instructions = 2;
        GV.VideoReplay = GV.StrechEntry = GV.ColorEntry = 1;
    }

    [Fact]
    public void GVRestoresAndAppliesSavedProgressAndSettings()
    {
        // Clears the cached preferences and deletes the file, so only the keys set below are
        // saved.
        PlayerPrefs.DeleteAll();
        DefaultSettings();
        string[] keys = { "episode", "Lives", "Deaths", "Unlock", "Music", "Sound", "Antialiasing",
            "StrechEntry", "ColorEntry", "VideoReplay", "Instructions" };
        // Each saved setting is the opposite of DefaultSettings (1 where it sets 2, 2 where it
        // sets 1). So each assertion on music, sound, anti-aliasing, replay, fingers and previews
        // passes only if the saved value was used.
        int[] saved = { 7, 60, 3, 4, 1, 1, 1, 2, 2, 2, 1 };
        for (int i = 0; i < keys.Length; ++i)
        {
            PlayerPrefs.SetInt(keys[i], saved[i]);
        }
        PlayerPrefsX.SetIntArray("Stars", new[] { 3, 2 });
        PlayerPrefsX.SetIntArray("DeathsPerEpisode", new[] { 5 });

        // Any Awake and OnEnable of GV run inside BuildGV when SetActive(true) is reached, so the
        // assertions follow without a frame.
        GV gv = Program.BuildGV();

        Assert.Equal(new[] { 7, 60, 3, 4, 1 }, new[] { GV.Episode, GV.Lives, GV.Deaths, GV.Unlock, GV.Instructions });
        Assert.Equal(new[] { 3, 2 }, GV.Stars);
        Assert.Equal(new[] { 5 }, GV.DeathsPerEpisode);
        Assert.False(gv.music.GetComponent<AudioSource>().enabled);
        Assert.False(gv.sounds.transform.GetChild(1).GetComponent<AudioSource>().enabled);
        Assert.Equal(0, QualitySettings.antiAliasing);
        Assert.True(gv.VideoReplayBtn.GetComponent<Button>().interactable);
        Assert.False(gv.fingerS.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(gv.fingerS.transform.GetChild(1).gameObject.activeSelf);
        Transform preview = gv.previewParticleSystemS.transform.GetChild(1);
        Assert.True(preview.gameObject.activeSelf);
        Assert.Equal(ParticleSystemRenderMode.Stretch, preview.GetComponent<ParticleSystemRenderer>().renderMode);
    }

    [Fact]
    public void GVWithNothingSavedKeepsItsDefaults()
    {
        PlayerPrefs.DeleteAll();
        DefaultSettings();
        // A saved Lives of 0 is expected to count as nothing saved, so the preset 50 survives.
        // Episode is expected to fall back to 1 although it was preset to 9.
        PlayerPrefs.SetInt("Lives", 0);
        GV.Episode = 9;
        GV.Lives = 50;
        // Preset at full length, so the length assertion holds whether or not GV replaces the
        // array.
        GV.Stars = new int[GV.NumberOfGames];

        GV gv = Program.BuildGV();

        Assert.Equal(1, GV.Episode);
        Assert.Equal(50, GV.Lives);
        Assert.Equal(GV.NumberOfGames, GV.Stars.Length);
        Assert.True(gv.music.GetComponent<AudioSource>().enabled);
        Assert.True(gv.sounds.transform.GetChild(0).GetComponent<AudioSource>().enabled);
        // 4 and Billboard are what the defaults give; the test above gets 0 and Stretch from its
        // saved values.
        Assert.Equal(4, QualitySettings.antiAliasing);
        Assert.False(gv.VideoReplayBtn.GetComponent<Button>().interactable);
        Transform finger = gv.fingerS.transform.GetChild(0);
        Assert.True(finger.gameObject.activeSelf);
        Assert.False(gv.fingerS.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(ParticleSystemRenderMode.Billboard, finger.GetComponent<ParticleSystemRenderer>().renderMode);
    }

    [Fact]
    public void ExitSavesEpisodeAndStarsForTheNextStartAndQuits()
    {
        PlayerPrefs.DeleteAll();
        // These values differ from those reset below, so the reload can show them only if Exit
        // saved them.
        GV.Episode = 12;
        GV.Stars = new int[GV.NumberOfGames];
        GV.Stars[4] = 3;

        // Called directly: the object is already active, so any Awake and OnEnable have run.
        new GameObject("Exit").AddComponent<Exit>().exit();
        // Overwrites the in-memory values before BuildGV reads them back from the preferences.
        GV.Episode = 1;
        GV.Stars = new int[GV.NumberOfGames];
        Program.BuildGV();

        Assert.Equal(12, GV.Episode);
        Assert.Equal(3, GV.Stars[4]);
        Assert.True(File.Exists("PlayerPrefs.txt"));
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void ResetDeletesTheSavesAndPutsProgressBack()
    {
        // After reset this key must read 0, which GetInt also gives for a missing key.
        PlayerPrefs.SetInt("Lives", 9);
        GV.Episode = 5;
        GV.Stars = new[] { 3 };
        GV.DeathsPerEpisode = new[] { 2 };
        GV.Deaths = 4;
        GV.Lives = 9;
        GV.Unlock = 1;

        new GameObject("Reset").AddComponent<Reset>().reset();

        Assert.Equal(0, PlayerPrefs.GetInt("Lives"));
        Assert.Equal(new[] { 1, 0, 50, 0 }, new[] { GV.Episode, GV.Deaths, GV.Lives, GV.Unlock });
        Assert.Equal(new int[GV.NumberOfGames], GV.Stars);
        Assert.Equal(new int[GV.NumberOfGames], GV.DeathsPerEpisode);
    }

    [Fact]
    public void LevelTextShowsTheEpisodeInTwoDigits()
    {
        // Label adds the Text before the script, so the script finds it when the object turns
        // active. 7 is expected as E07, with a leading zero.
        GV.CurrentEpisode = 7;
        Text text = Program.Label<LevelText>("LevelText");
        Assert.Equal("E07", text.text);
        GV.CurrentEpisode = 12;
        // Reenable reruns OnEnable, which must pick up the new episode; 12 already has two digits.
        Reenable(text.gameObject);
        Assert.Equal("E12", text.text);
    }

    [Fact]
    public void LivesShowsTheLivesLeftAndRefreshesOnlyWhileEnabled()
    {
        // The label is expected to show Lives minus Deaths: 50 - 3 gives x47, then 50 - 4 gives
        // x46.
        GV.Lives = 50;
        GV.Deaths = 3;
        Text text = Program.Label<Lives>("Lives");
        Assert.Equal("x47", text.text);
        GV.Deaths = 4;
        RaiseLooseLivesRefresh();
        Assert.Equal("x46", text.text);
        // Once the label is inactive, a further refresh must leave x46 although Deaths is now 5.
        text.gameObject.SetActive(false);
        GV.Deaths = 5;
        RaiseLooseLivesRefresh();
        Assert.Equal("x46", text.text);
    }

    static void RaiseLooseLivesRefresh()
    {
        // A field-like event can be invoked only inside its own class, so its private static field
        // of the same name is read by reflection. A null delegate means no script is subscribed,
        // and nothing is called.
        FieldInfo field = typeof(EventManager).GetField("OnLooseLivesRefresh", BindingFlags.NonPublic | BindingFlags.Static);
        ((EventManager.LooseLivesRefresh)field.GetValue(null))?.Invoke();
    }

    [Fact]
    public void TimeOfGameWritesItsTimeAtItsSiblingIndex()
    {
        // A fresh array, so only the slot this script writes can be nonzero.
        GV.Times = new float[GV.NumberOfGames];
        Transform levels = new GameObject("Levels").transform;
        new GameObject("Level1").transform.parent = levels;
        // Level1 and Level2 are parented first, so the script's object becomes the third child,
        // index 2, and 42 is expected there alone among the first four slots.
        new GameObject("Level2").transform.parent = levels;
        Enabled<TimeOfGame>(time =>
        {
            time.transform.parent = levels;
            time.TimeGame = 42;
        });
        Assert.Equal(new float[] { 0, 0, 42, 0 }, GV.Times[0..4]);
    }

    [Fact]
    public void StartButtonPutsTheFingerOnItsCentre()
    {
        // Created first, so an active object named Finger is already in the scene when the button
        // wakes.
        GameObject finger = new GameObject("Finger");
        GameObject button = Program.BuildStartButton(new Vector3(3, 1, 0), new Vector2(4, 2));
        // The x and y are the button's centre; the expected z is -1 while the button sits at 0.
        Assert.Equal(new Vector3(3, 1, -1), finger.transform.position);
        // Both are turned off so that later tests' GameObject.Find, which returns only active
        // objects, cannot reach this finger, and the button runs no more.
        button.SetActive(false);
        finger.SetActive(false);
    }

    static GameObject Star()
    {
        // The collider and body are added during wiring so they exist before any Awake or OnEnable
        // of Star runs.
        return Enabled<Star>(star =>
        {
            star.gameObject.AddComponent<CircleCollider2D>();
            star.gameObject.AddComponent<Rigidbody2D>();
        }).gameObject;
    }

    [Fact]
    public void StarHitByTheFingerIsKnockedAwayAndResetWhenEnabledAgain()
    {
        GameObject star = Star();
        Rigidbody2D body = star.GetComponent<Rigidbody2D>();
        CircleCollider2D collider = star.GetComponent<CircleCollider2D>();
        // One touch and a started game: the conditions the next test breaks one at a time.
        Input.touchCount = 1;
        GV.GamesStarts = true;

        // The colliding object needs only the name Finger. It is left inactive, so GameObject.Find
        // never returns it.
        star.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Program.Inactive("Finger") });
        Assert.Equal((false, 1f, false), (body.isKinematic, body.gravityScale, collider.enabled));
        Assert.Equal(new Vector2(-50, 50), body.totalForce);
        Assert.Equal(1000, body.totalTorque);

        // Reenable reruns OnEnable, which is expected to make the star kinematic, weightless and
        // collidable again.
        Reenable(star);
        Assert.Equal((true, 0f, true), (body.isKinematic, body.gravityScale, collider.enabled));
    }

    [Fact]
    public void StarIgnoresOtherTouchesOtherObjectsAndTheGameNotStarted()
    {
        GameObject star = Star();
        // Each case breaks one condition of a hit: two touches, the game not started, or an object
        // not named Finger. The body must stay kinematic each time.
        foreach ((int touches, bool started, string name) in new[] { (2, true, "Finger"), (1, false, "Finger"), (1, true, "Box") })
        {
            Input.touchCount = touches;
            GV.GamesStarts = started;
            star.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Program.Inactive(name) });
            Assert.True(star.GetComponent<Rigidbody2D>().isKinematic);
        }
    }

    [Fact]
    public void CuttingTheRopeOnceStartedGivesTheBoxItsSwingVelocity()
    {
        // The rope end starts at the origin. Moving it to x 0.4 before a 0.2-second frame matches
        // the expected velocity of (2, 0), that is 0.4 / 0.2 along x.
        GameObject ropeEnd = new GameObject("RopeEnd");
        GameObject box = Enabled<GetSetVelocity>(velocity =>
        {
            velocity.gameObject.AddComponent<HingeJoint2D>();
            velocity.gameObject.AddComponent<Rigidbody2D>();
            velocity.GameObjectGetVelocity = ropeEnd;
            velocity.GameObjectSetVelocity = velocity.gameObject;
        }).gameObject;
        HingeJoint2D hinge = box.GetComponent<HingeJoint2D>();
        Rigidbody2D body = box.GetComponent<Rigidbody2D>();
        GameObject rope = new GameObject("Rope");
        rope.AddComponent<RopeActivator>().Box = box;

        ropeEnd.transform.position = new Vector3(0.4f, 0, 0);
        // Gives the box's script a frame with deltaTime 0.2 after the move.
        Player.Frame(0.2f);
        // Before the game starts, entering the trigger must leave the hinge on.
        Send(rope, "OnTriggerEnter2D");
        Assert.True(hinge.enabled);
        GV.GamesStarts = true;
        Send(rope, "OnTriggerEnter2D");

        Assert.Equal(new Vector2(2, 0), body.velocity);
        Assert.False(hinge.enabled);
        // Turned off so its Update does not run in later tests' frames.
        box.SetActive(false);
    }

    [Fact]
    public void ResetRigidbodyPutsBackItsStartPoseAndHinge()
    {
        GameObject box = Program.Inactive("Box");
        box.transform.position = new Vector3(1, 2, 0);
        box.transform.eulerAngles = new Vector3(0, 0, 30);
        HingeJoint2D hinge = box.AddComponent<HingeJoint2D>();
        // Added while the object is inactive, so nothing wakes until SetActive(true).
        box.AddComponent<ResetRigidbody>();
        box.SetActive(true);
        // This frame runs Start; only after it are the pose and hinge changed.
        Player.Frame(0.1f);

        box.transform.position = new Vector3(5, 5, 0);
        box.transform.eulerAngles = new Vector3(0, 0, 90);
        hinge.enabled = false;
        // Reenable must put back the pose from before the changes, and turn the hinge on again.
        Reenable(box);

        Assert.Equal(new Vector3(1, 2, 0), box.transform.position);
        Assert.Equal(new Vector3(0, 0, 30), box.transform.eulerAngles);
        Assert.True(hinge.enabled);
    }

    /// <summary>
    /// The object is active, so its script is woken but not started; Start runs on the first
    /// Player.Frame after this. The fields are set in between.
    /// </summary>
    static RigidbodyStaringVelocity StartingVelocity()
    {
        GameObject obj = new GameObject("Ball");
        obj.AddComponent<Rigidbody2D>();
        RigidbodyStaringVelocity starting = obj.AddComponent<RigidbodyStaringVelocity>();
        starting.StartingVelocity = new Vector2(3, 4);
        starting.StartingAngle = 5;
        return starting;
    }

    [Fact]
    public void StartingVelocityIsSetOnTheFirstFrameAfterTheStart()
    {
        Rigidbody2D body = StartingVelocity().GetComponent<Rigidbody2D>();
        // The first frame runs Start with the game not started, so the velocity stays zero.
        Player.Frame(0.1f);
        Assert.Equal(new Vector2(), body.velocity);
        GV.GamesStarts = true;
        Player.Frame(0.1f);
        Assert.Equal(new Vector2(3, 4), body.velocity);
        Assert.Equal(5, body.angularVelocity);
    }

    [Fact]
    public void StartingVelocityIsSetOncePerEnableAndRandomlyWithinTen()
    {
        RigidbodyStaringVelocity starting = StartingVelocity();
        Rigidbody2D body = starting.GetComponent<Rigidbody2D>();
        GV.GamesStarts = true;
        Player.Frame(0.1f);
        // The first started frame applied the values. Zeroing them and running another frame shows
        // they are not applied again while the object stays enabled.
        body.velocity = new Vector2();
        Player.Frame(0.1f);
        Assert.Equal(new Vector2(), body.velocity);

        starting.random = true;
        // Reenable starts a new enable. With random on, each value is expected to be nonzero and
        // within -10 to 10.
        Reenable(starting.gameObject);
        Player.Frame(0.1f);
        Assert.NotEqual(new Vector2(), body.velocity);
        Assert.InRange(body.velocity.x, -10, 10);
        Assert.InRange(body.velocity.y, -10, 10);
        Assert.InRange(body.angularVelocity, -10, 10);
    }

    [Fact]
    public void GravityScaleFollowsTheStartOfTheGame()
    {
        GameObject obj = new GameObject("Body");
        Rigidbody2D body = obj.AddComponent<Rigidbody2D>();
        // Set after AddComponent but before Start, which waits for the first frame.
        obj.AddComponent<StartRigidInStartGame>().GravityScaleBeforeStart = 0.5f;
        Player.Frame(0.1f);
        Assert.Equal(0.5f, body.gravityScale);
        GV.GamesStarts = true;
        Player.Frame(0.1f);
        Assert.Equal(5, body.gravityScale);
    }

    [Fact]
    public void GravityActivatorSetsGravityOnEnterAndStayOnceStartedAndOnEnableByDefault()
    {
        Rigidbody2D[] bodies = { new GameObject("A").AddComponent<Rigidbody2D>(), new GameObject("B").AddComponent<Rigidbody2D>() };
        GravityActivator gravity = Enabled<GravityActivator>(activator =>
        {
            activator.ObjEffectByGravity = new[] { bodies[0].gameObject, bodies[1].gameObject };
            activator.SetGravityScale = 3;
        });
        GameObject obj = gravity.gameObject;
        Send(obj, "OnTriggerEnter2D", "OnTriggerStay2D");
        Assert.Equal(1, bodies[0].gravityScale);

        GV.GamesStarts = true;
        foreach (string message in new[] { "OnTriggerEnter2D", "OnTriggerStay2D" })
        {
            // Both bodies go back to 1 before each message, so each message must set 3 on its own.
            bodies[0].gravityScale = bodies[1].gravityScale = 1;
            Send(obj, message);
            Assert.Equal(new[] { 3f, 3f }, new[] { bodies[0].gravityScale, bodies[1].gravityScale });
        }

        bodies[0].gravityScale = 1;
        // With DefaultGravityScale on, enabling alone is expected to set the scale, with no
        // trigger.
        gravity.DefaultGravityScale = true;
        Reenable(obj);
        Assert.Equal(3, bodies[0].gravityScale);
    }

    [Fact]
    public void DoorStaysOpenWhileAnythingIsInside()
    {
        Animator door = new GameObject("Door").AddComponent<Animator>();
        GameObject activator = Enabled<DoorActivator>(doorActivator => doorActivator.DoorAnimation = door.gameObject).gameObject;
        GV.GamesStarts = true;
        // Two entries and one exit leave one object inside, so the door stays up; the second exit
        // empties it.
        Send(activator, "OnTriggerEnter2D", "OnTriggerEnter2D", "OnTriggerExit2D");
        Assert.True(door.GetBool("Up"));
        Send(activator, "OnTriggerExit2D");
        Assert.False(door.GetBool("Up"));
    }

    [Fact]
    public void EntriesBeforeTheStartAreNotCountedButExitsStillCloseTheDoor()
    {
        Animator door = new GameObject("Door").AddComponent<Animator>();
        GameObject activator = Enabled<DoorActivator>(doorActivator => doorActivator.DoorAnimation = door.gameObject).gameObject;
        // This entry comes before the start and must not count, so after one counted entry and one
        // exit the door is down.
        Send(activator, "OnTriggerEnter2D");
        Assert.False(door.GetBool("Up"));
        GV.GamesStarts = true;
        Send(activator, "OnTriggerEnter2D", "OnTriggerExit2D");
        Assert.False(door.GetBool("Up"));
    }

    [Fact]
    public void ArrowSetsTheDoorBoolOnEnterOnceStarted()
    {
        Animator door = new GameObject("Door").AddComponent<Animator>();
        // Set to true first, so the false written after the start is visible, and a write before
        // the start would show too.
        door.SetBool("Down", true);
        ArrowActivatorDoor arrow = new GameObject("Arrow").AddComponent<ArrowActivatorDoor>();
        arrow.DoorAnimation = door.gameObject;
        arrow.EnterColliderString = "Down";
        arrow.SetBoolValue = false;
        Send(arrow.gameObject, "OnTriggerEnter2D");
        Assert.True(door.GetBool("Down"));
        GV.GamesStarts = true;
        Send(arrow.gameObject, "OnTriggerEnter2D");
        Assert.False(door.GetBool("Down"));
    }

    static ArrowActivatorEffector Effector(string way, Vector3 position)
    {
        ArrowActivatorEffector arrow = new GameObject("Arrow").AddComponent<ArrowActivatorEffector>();
        arrow.Effector = new GameObject("Effector");
        arrow.Effector.transform.position = position;
        arrow.EnterColliderString = way;
        arrow.speed = 2;
        return arrow;
    }

    [Fact]
    public void EffectorMovesItsWayBySpeedTimesDeltaTimeOnceStarted()
    {
        // Only sets Time.deltaTime to 0.5 for the sends below. No frame follows, so the effectors
        // built after it never start.
        Player.Frame(0.5f);
        ArrowActivatorEffector waiting = Effector("Up", new Vector3());
        Send(waiting.gameObject, "OnTriggerStay2D");
        Assert.Equal(new Vector3(), waiting.Effector.transform.position);
        GV.GamesStarts = true;
        foreach ((string way, Vector3 moved) in ways)
        {
            ArrowActivatorEffector arrow = Effector(way, new Vector3());
            Send(arrow.gameObject, "OnTriggerStay2D");
            Assert.Equal(moved, arrow.Effector.transform.position);
        }
    }

    [Fact]
    public void EffectorPastItsLimitStops()
    {
        Player.Frame(0.5f);
        GV.GamesStarts = true;
        foreach ((string way, Vector3 moved) in ways)
        {
            // Each effector starts 5.5 units out along its own direction and must not move
            // further.
            ArrowActivatorEffector arrow = Effector(way, moved * 5.5f);
            Send(arrow.gameObject, "OnTriggerStay2D");
            Assert.Equal(moved * 5.5f, arrow.Effector.transform.position);
        }
    }

    [Fact]
    public void RotatorRunsWhileAnythingThatEnteredAfterTheStartIsInside()
    {
        Animator rotator = new GameObject("Rotator").AddComponent<Animator>();
        GameObject obj = Enabled<ColliderTriggerPlayPauseAnimation>(trigger => trigger.Rotator = rotator.gameObject).gameObject;
        // Enabling the trigger is expected to turn the rotator's Animator off.
        Assert.False(rotator.enabled);
        Send(obj, "OnTriggerEnter2D");
        Assert.False(rotator.enabled);
        GV.GamesStarts = true;
        // Two entries and one exit keep it running; the last exit stops it.
        Send(obj, "OnTriggerEnter2D", "OnTriggerEnter2D", "OnTriggerExit2D");
        Assert.True(rotator.enabled);
        Send(obj, "OnTriggerExit2D");
        Assert.False(rotator.enabled);
    }

    [Fact]
    public void DisableColliderEventSwitchesTheCircleCollider()
    {
        GameObject obj = new GameObject("Coin");
        CircleCollider2D collider = obj.AddComponent<CircleCollider2D>();
        DisableColliderEvent events = obj.AddComponent<DisableColliderEvent>();
        events.DisableCollider();
        Assert.False(collider.enabled);
        events.EnableCollider();
        Assert.True(collider.enabled);
    }

    [Fact]
    public void GeneratorSpawnsEveryGenerateTimeWhileTheGameRuns()
    {
        GameObject spawner = Enabled<GenerateObjects>(generate =>
        {
            generate.BodyGenerate = Program.Body("Generated");
            generate.PositionOfGenerate = new Vector3(1, 2, 0);
            generate.ForceMultiplier = 10;
            generate.ForceDirectionAngle = 90;
            generate.RandomDeviationOfForceDirection = 30;
        }).gameObject;
        // A frame before the start spawns nothing.
        Player.Frame(0.5f);
        Assert.Empty(Spawned.bodies);

        GV.GamesStarts = true;
        // Started frames of 0.5 and 0.25 seconds give one body, and a further 0.5 gives the
        // second.
        Player.Frame(0.5f);
        Player.Frame(0.25f);
        Assert.Single(Spawned.bodies);
        Player.Frame(0.5f);
        // Turned off before counting; Disable also stops its coroutines through Player.Stop, so it
        // spawns nothing in later tests.
        spawner.SetActive(false);

        Assert.Equal(2, Spawned.bodies.Count);
        foreach (Rigidbody2D body in Spawned.bodies)
        {
            Assert.Equal(new Vector3(1, 2, 0), body.transform.position);
            Vector2 force = body.totalForce;
            // The force's length must equal ForceMultiplier, 10, to three decimal places.
            Assert.Equal(10, System.Math.Sqrt(force.x * force.x + force.y * force.y), 3);
            // 90 degrees plus or minus the deviation of 30 gives the range 60 to 120.
            Assert.InRange(System.Math.Atan2(force.y, force.x) * 180 / System.Math.PI, 60, 120);
        }
    }

    [Fact]
    public void RainSpawnsOneBodyAFrameAtTheTopWhileTheGameRuns()
    {
        // Program.Body took this body back out of Spawned.bodies, so only the copies are counted.
        GameObject rain = Enabled<RainObjects>(objects => objects.BodyPref = Program.Body("Drop")).gameObject;
        Player.Frame(0.1f);
        Assert.Empty(Spawned.bodies);
        GV.GamesStarts = true;
        // Two started frames, one body each.
        Player.Frame(0.1f);
        Player.Frame(0.1f);
        rain.SetActive(false);

        Assert.Equal(2, Spawned.bodies.Count);
        foreach (Rigidbody2D body in Spawned.bodies)
        {
            Assert.InRange(body.transform.position.x, -10, 10);
            Assert.Equal(5.8f, body.transform.position.y);
            Assert.True(body.gameObject.activeSelf);
        }
        // After a 1.1-second frame, every body is expected to be inactive. Player.Frame
        // deactivates each object whose Object.Destroy time has come.
        Player.Frame(1.1f);
        Assert.All(Spawned.bodies, body => Assert.False(body.gameObject.activeSelf));
    }

    [Fact]
    public void RateOpensItsUrl()
    {
        TextWriter console = System.Console.Out;
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        Rate rate = new GameObject("Rate").AddComponent<Rate>();
        rate.OpenURL();
        rate.url = "https://example.org/rate";
        rate.OpenURL();
        System.Console.SetOut(console);
        Assert.Equal("https://www.google.com\nhttps://example.org/rate\n", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void LogoDisableHidesItsObject()
    {
        GameObject logo = new GameObject("Logo");
        logo.AddComponent<Logo>().disable();
        Assert.False(logo.activeSelf);
    }

    [Fact]
    public void MenuRaisesGoToMenuAtStart()
    {
        int raised = 0;
        Menu.EnableMenu count = () => ++raised;
        Menu.goToMenu += count;
        // AddComponent runs Awake and OnEnable at once; neither may raise the event.
        new GameObject("Menu").AddComponent<Menu>();
        Assert.Equal(0, raised);
        Player.Frame(0.1f);
        // Start runs on the first frame only, so two frames give one raise. The handler is then
        // removed so it counts nothing after this test.
        Player.Frame(0.1f);
        Menu.goToMenu -= count;
        Assert.Equal(1, raised);
    }

    [Fact]
    public void TutorialShowsWithInstructions2AndHidesWithInstructions1()
    {
        GV.Instructions = 2;
        GameObject canvas = Program.Inactive("TutorialCanvas");
        GameObject obj = Enabled<TutorialEnable>(tutorial => tutorial.TutorialCanvas = canvas).gameObject;
        Assert.True(canvas.activeSelf);
        GV.Instructions = 1;
        // Reenable reruns OnEnable, which must now hide the canvas.
        Reenable(obj);
        Assert.False(canvas.activeSelf);
    }

    [Fact]
    public void TutorialStepsRestartAtStepOne()
    {
        TutorialsEnableSetSteps steps = Enabled<TutorialsEnableSetSteps>(tutorial =>
        {
            // Step1 starts off and the others on, the opposite of what enabling is expected to
            // leave.
            tutorial.Step1 = Program.Inactive("Step1");
            tutorial.Step2 = new GameObject("Step2");
            tutorial.Step3 = new GameObject("Step3");
        });
        Assert.Equal(new[] { true, false, false }, new[] { steps.Step1.activeSelf, steps.Step2.activeSelf, steps.Step3.activeSelf });
    }
}
