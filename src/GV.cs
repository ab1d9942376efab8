/*
 * Holds the game's shared static state: episode progress, per-episode times, stars and deaths,
 * lives, the unlock count and option toggles. On enable it loads saved values from PlayerPrefs and
 * applies them to the scene objects linked in the Inspector. Other components read and write these
 * statics directly, and GamesStarts gates most gameplay triggers. Music, Sound, Antialiasing and
 * VideoReplay use 1 for off and any other value for on.
 */
using UnityEngine;
using UnityEngine.UI;

public class GV : MonoBehaviour
{
    // episode things
    public const int NumberOfGames = 45;
    static int episode = 1;
    public static int Episode
    {
        get
        {
            return episode;
        }
        set
        {
            episode = value;
        }
    }

    /// <summary>
    /// Kept separate from Episode and not loaded or saved here. LevelText displays this value.
    /// </summary>
    public static int CurrentEpisode = 1;

    // game things
    public static bool GamesStarts = false;
    /// <summary>
    /// Per-episode arrays indexed from 0. TimeOfGame fills Times by sibling index, and OnEnable may
    /// replace Stars and DeathsPerEpisode wholesale with saved arrays.
    /// </summary>
    public static float[] Times = new float[NumberOfGames];
    public static int[] Stars = new int[NumberOfGames];
    public static int[] DeathsPerEpisode = new int[NumberOfGames];
    /// <summary>
    /// Starts at 50 (45 + 5). The player sees Lives minus Deaths, and Reset restores both values.
    /// </summary>
    public static int Lives = NumberOfGames + 5, Deaths = 0;
    public static int Unlock = 0;

    // star things
    public static int StarsForLevel1 = 35;
    public static int StarsForLevel2 = 75;

    // UI buttons
    public static bool ButtonsEnable = true;

    //Options    
    public static int Music = 2, Sound = 2, Antialiasing = 2, VideoReplay = 1, StrechEntry = 1, ColorEntry = 1, Instructions = 2; // for toggle
    /// <summary>
    /// These scene objects are used by SetSettings and SetEntryStyle. They must be assigned before
    /// OnEnable runs, because OnEnable calls both methods.
    /// </summary>
    public GameObject music, sounds, fingerS, previewParticleSystemS, VideoReplayBtn;


    private void OnEnable()
    {
        Debug.Log("GV load");

        // PlayerPrefs.GetInt returns 0 for a missing key, so here and below 0 means nothing was
        // saved. A stored 0 is treated the same way and keeps the current static value; for the
        // episode it falls back to 1.
        if (PlayerPrefs.GetInt("episode") == 0)
        {
            Episode = 1;
        }
        else
        {
            Episode = PlayerPrefs.GetInt("episode");
        }

        if (PlayerPrefs.GetInt("Lives") != 0)
        {
            Lives = PlayerPrefs.GetInt("Lives");
        }
        if (PlayerPrefs.GetInt("Deaths") != 0)
        {
            Deaths = PlayerPrefs.GetInt("Deaths");
        }
        // Only a non-empty saved array replaces the in-memory one, so the fresh 45-slot arrays
        // stay when nothing was stored.
        if (PlayerPrefsX.GetIntArray("Stars").Length != 0)
        {
            Stars = PlayerPrefsX.GetIntArray("Stars");
        }
        if (PlayerPrefsX.GetIntArray("DeathsPerEpisode").Length != 0)
        {
            DeathsPerEpisode = PlayerPrefsX.GetIntArray("DeathsPerEpisode");
        }

        if (PlayerPrefs.GetInt("Unlock") != 0)
        {
            Unlock = PlayerPrefs.GetInt("Unlock");
        }
        // settings
        if (PlayerPrefs.GetInt("Music") != 0)
        {
            Music = PlayerPrefs.GetInt("Music");
        }
        if (PlayerPrefs.GetInt("Sound") != 0)
        {
            Sound = PlayerPrefs.GetInt("Sound");
        }
        if (PlayerPrefs.GetInt("Antialiasing") != 0)
        {
            Antialiasing = PlayerPrefs.GetInt("Antialiasing");
        }
        if (PlayerPrefs.GetInt("StrechEntry") != 0)
        {
            StrechEntry = PlayerPrefs.GetInt("StrechEntry");
        }
        if (PlayerPrefs.GetInt("ColorEntry") != 0)
        {
            ColorEntry = PlayerPrefs.GetInt("ColorEntry");
        }
        if (PlayerPrefs.GetInt("VideoReplay") != 0)
        {
            VideoReplay = PlayerPrefs.GetInt("VideoReplay");
        }
        if (PlayerPrefs.GetInt("Instructions") != 0)
        {
            Instructions = PlayerPrefs.GetInt("Instructions");
        }
        
        // Applies the loaded values to the scene. Both methods can be called again after an option
        // changes.
        SetSettings();
        SetEntryStyle();
    }
    /// <summary>
    /// Pushes the option statics onto the linked objects: the music AudioSource, every child
    /// AudioSource under sounds, the antialiasing quality level and the video-replay button's
    /// interactable state.
    /// </summary>
    public void SetSettings()
    {
        Debug.Log("set settings");
        //Music
        if (Music == 1)
        {
            music.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            music.GetComponent<AudioSource>().enabled = true;
        }
        //Sounds
        if (Sound == 1)
        {
            // Only direct children are visited, and each one must carry an AudioSource.
            for (int i = 0; i < sounds.transform.childCount; ++i)
            {
                sounds.transform.GetChild(i).gameObject.GetComponent<AudioSource>().enabled = false;
            }
        }
        else
        {
            for (int i = 0; i < sounds.transform.childCount; ++i)
            {
                sounds.transform.GetChild(i).gameObject.GetComponent<AudioSource>().enabled = true;
            }
        }
        //Antialiasing
        if (Antialiasing == 1)
        {
            // A value of 0 turns multisample antialiasing off. Any stored value other than 1
            // selects 4x MSAA.
            QualitySettings.antiAliasing = 0;
        }
        else
        {
            QualitySettings.antiAliasing = 4;
        }
        //Video replays
        if(VideoReplay == 1)
        {
            VideoReplayBtn.GetComponent<Button>().interactable = false;
            Debug.Log("VideoReplayBtn.GetComponent<Button>().interactable = " + VideoReplayBtn.GetComponent<Button>().interactable);
        }
        else
        {
            VideoReplayBtn.GetComponent<Button>().interactable = true;
            Debug.Log("VideoReplayBtn.GetComponent<Button>().interactable = " + VideoReplayBtn.GetComponent<Button>().interactable);
        }
    }
    /// <summary>
    /// active one fingere with particle 
    /// </summary>
    public void SetEntryStyle()
    {
        // Hides every finger child and the preview child at the same index, so
        // previewParticleSystemS needs at least as many children as fingerS.
        for (int i = 0; i < fingerS.transform.childCount; ++i)
        {
            fingerS.transform.GetChild(i).gameObject.SetActive(false);
            previewParticleSystemS.transform.GetChild(i).gameObject.SetActive(false);
        }
        GameObject activatedFinger;
        GameObject activatedParticleSystem;
        // ColorEntry 1 picks child 0 in both groups, and any other value picks child 1, so each
        // group needs at least two children.
        if (ColorEntry == 1)
        {
            activatedFinger = fingerS.transform.GetChild(0).gameObject;
            activatedFinger.SetActive(true);

            activatedParticleSystem = previewParticleSystemS.transform.GetChild(0).gameObject;
            activatedParticleSystem.SetActive(true);
        }
        else
        {
            activatedFinger = fingerS.transform.GetChild(1).gameObject;
            activatedFinger.SetActive(true);

            activatedParticleSystem = previewParticleSystemS.transform.GetChild(1).gameObject;
            activatedParticleSystem.SetActive(true);
        }
        
        // StrechEntry 1 renders both chosen particle systems as billboards; any other value
        // renders them stretched along their motion.
        if (StrechEntry == 1)
        {
            activatedFinger.GetComponent<ParticleSystemRenderer>().renderMode = ParticleSystemRenderMode.Billboard;
            activatedParticleSystem.GetComponent<ParticleSystemRenderer>().renderMode = ParticleSystemRenderMode.Billboard;
        }
        else
        {
            activatedFinger.GetComponent<ParticleSystemRenderer>().renderMode = ParticleSystemRenderMode.Stretch;
            activatedParticleSystem.GetComponent<ParticleSystemRenderer>().renderMode = ParticleSystemRenderMode.Stretch;
        }
    }
}
