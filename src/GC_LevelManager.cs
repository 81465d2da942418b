/*
 * Keeps one persistent manager object that moves the game between scenes and holds progress, audio
 * and health state across them. Awake makes the first instance the static lvlManager, keeps it
 * alive through scene loads and seeds PlayerPrefs defaults, while later instances destroy
 * themselves. Scene changes mostly go through the ActiveLevel setter and the Load methods, which
 * stop or start the level music on the first AudioSource and the menu music on the fourth as the
 * target scene needs. Best bone counts, unlock flags, health, badges and the recorded-celebration
 * flag live in PlayerPrefs, keyed by scene name where they belong to a level. Several steps wait
 * briefly after a load request before touching the cameras of the new scene.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class GC_LevelManager : MonoBehaviour
{
    /// <summary>
    /// Static handle to the surviving instance; set in Awake and cleared in OnApplicationQuit.
    /// </summary>
    public static GC_LevelManager lvlManager;

    /// <summary>
    /// Scene name last passed to ActiveLevel; LoadNextLevel and UnlockNextLevel look it up in the
    /// key list of bonesInLevels, and the transition and menu loads leave it unchanged.
    /// </summary>
    string activeLevel;

    /// <summary>
    /// Bones picked up in the current attempt; reset to 0 on each ActiveLevel assignment and on
    /// returning to the menus, and saved as the level's best in LoadTransitionMenu when higher.
    /// </summary>
    public int currBones;
    public int levelBones;

    /// <summary>
    /// Zero after ActiveLevel loads a scene, then Time.timeSinceLevelLoad once LoadTransitionMenu
    /// runs.
    /// </summary>
    float levelTime;

    /// <summary>
    /// Maps each of the 30 levels and the five menu scenes to its bone total; the level keys are
    /// inserted first, HLevel_1 to HLevel_30 in order, and LoadNextLevel and UnlockNextLevel rely
    /// on that key order to find the following level.
    /// </summary>
    Dictionary<string, int> bonesInLevels;

    bool levelCompleted;
    bool levelReplayed;
    bool isEsc;
    bool isMuted;

    int prefarredHand;

    /// <summary>
    /// Starts at 50, but Start replaces it with boringIndicatorTemp when that is positive and with
    /// 0 otherwise.
    /// </summary>
    int boringIndicator = 50;

    /// <summary>
    /// quitFlag and quitTimer time the quit-prompt animation on the start menu; see Update.
    /// </summary>
    bool quitFlag;
    float quitTimer;

    int healthIndicator;
    public int HealthIndicator
    {
        get
        {
            return healthIndicator;
        }
        set
        {
            // Clamps to 0..80, so setting 95 stores 80 and setting -3 stores 0; every write
            // through this property, including the -5 in LoadTransitionMenu, stays in range.
            if (value > 80)
            {
                value = 80;
            }
            if (value < 0)
            {
                value = 0;
            }
            healthIndicator = value;
        }
    }

    int healthIndicatorTemp;
    int boringIndicatorTemp;


    public int BoringIndicator
    {
        get
        {
            return boringIndicator;
        }
        set
        {
            boringIndicator = value;
        }

    }


    bool doubleActivated;
    public bool DoubleActivated
    {
        get
        {
            return doubleActivated;
        }
        set
        {
            doubleActivated = value;
        }
    }
    bool magnetActivated;
    public bool MagnetActivated
    {
        get
        {
            return magnetActivated;
        }
        set
        {
            magnetActivated = value;
        }
    }
    bool destroyActivated;
    public bool DestroyActivated
    {
        get
        {
            return destroyActivated;
        }
        set
        {
            destroyActivated = value;
        }
    }

    int pScore;

    public bool IsMuted
    {
        get
        {
            return isMuted;
        }
        set
        {
            // Mutes by disabling the main camera's AudioListener and every AudioSource on this
            // object rather than through AudioSource.mute; each branch acts only when the listener
            // is in the other state, while isMuted is stored either way.
            AudioSource[] tracks = GetComponents<AudioSource>();

            if (value == true)
            {
                if (Camera.main.GetComponent<AudioListener>().enabled == true)
                {
                    Camera.main.GetComponent<AudioListener>().enabled = false;
                    foreach (AudioSource element in tracks)
                    {
                        element.enabled = false;
                    }
                }
            }
            else
            {
                if (Camera.main.GetComponent<AudioListener>().enabled == false)
                {
                    Camera.main.GetComponent<AudioListener>().enabled = true;
                    foreach (AudioSource element in tracks)
                    {
                        element.enabled = true;
                    }
                }
            }
            isMuted = value;
        }
    }

    public int PrefarredHand
    {
        get
        {
            return prefarredHand;
        }
        set
        {
            prefarredHand = value;
        }
    }

    public bool LevelCompleted
    {
        get
        {
            return levelCompleted;
        }
    }

    public bool LevelReplayed
    {
        get
        {
            return levelReplayed;
        }
        set
        {
            levelReplayed = value;
        }
    }

    public int PScore
    {
        get
        {
            return pScore;
        }
        set
        {
            pScore = value;
        }
    }

    public string ActiveLevel
    {
        get{
            return activeLevel;
        }
        set{
            // Completion and replay flags are cleared first; ReplayLevel sets levelReplayed again
            // after calling this setter.
            levelCompleted = false;
            levelReplayed = false;

            // Any name other than the five menus counts as a level: the menu music on the fourth
            // source stops, the level music is kept or started, and the number after the
            // underscore is recorded, so "HLevel_12" gives lastPlayedLevel 12. Options, Credits
            // and Store leave the music as it is.
            if(value != "Start_Menu" && value != "Level_Menu" && value != "Options" && value != "Credits" && value != "Store"){
                GetComponents<AudioSource>()[3].Stop();
                if(!audio.isPlaying){
                    audio.Play();
                }
                lastPlayedLevel = int.Parse (value.Split('_')[1]);
            }else if(value == "Start_Menu"){
                if(audio.isPlaying){
                    audio.Stop ();
                }
                GetComponents<AudioSource>()[3].Play();
            }

            activeLevel = value;
            // The value must be a key of bonesInLevels, or the dictionary lookup throws before the
            // scene loads.
            levelBones = bonesInLevels[activeLevel];
            Application.LoadLevel(activeLevel);
            currBones = 0;
            levelTime = 0;
            // The listener change is left to CheckMuted, which runs after a short wait instead of
            // in this frame.
            StartCoroutine(CheckMuted());
        }
    }

    /// <summary>
    /// Reapplies the mute state to the listeners of the scene ActiveLevel just loaded. Level scenes
    /// are looked up as two cameras, "Main Camera1" and "Main Camera2"; when unmuted only a camera
    /// whose Camera component is enabled gets its listener turned on, while menus use Camera.main.
    /// </summary>
    IEnumerator CheckMuted()
    {
        yield return new WaitForSeconds(0.001f);
        if (activeLevel != "Start_Menu" && activeLevel != "Level_Menu" && activeLevel != "Options" && activeLevel != "Credits" && activeLevel != "Store")
        {
            if (isMuted)
            {
                GameObject.Find("Main Camera1").GetComponent<AudioListener>().enabled = false;
                GameObject.Find("Main Camera2").GetComponent<AudioListener>().enabled = false;
            }
            else
            {
                if (GameObject.Find("Main Camera1").GetComponent<Camera>().enabled == true)
                {
                    GameObject.Find("Main Camera1").GetComponent<AudioListener>().enabled = true;
                }

                if (GameObject.Find("Main Camera2").GetComponent<Camera>().enabled == true)
                {
                    GameObject.Find("Main Camera2").GetComponent<AudioListener>().enabled = true;
                }
            }
        }
        else
        {

            if (isMuted)
                Camera.main.GetComponent<AudioListener>().enabled = false;
            else
                Camera.main.GetComponent<AudioListener>().enabled = true;
        }
    }

    /// <summary>
    /// Keeps the first instance alive across loads and destroys any later copy. PlayerPrefs
    /// defaults are written per group only when that group's first key is missing: three power-up
    /// counts of 1, health 80, five empty badges, zero bones for all 30 levels and the unlock
    /// flags.
    /// </summary>
    void Awake()
    {
        if (!lvlManager)
        {
            lvlManager = this;
            DontDestroyOnLoad(gameObject);

            bonesInLevels = new Dictionary<string, int>()
            {
                {"HLevel_1", 3}, {"HLevel_2", 3}, {"HLevel_3", 3}, {"HLevel_4", 3}, {"HLevel_5", 3},
                {"HLevel_6", 3}, {"HLevel_7", 3}, {"HLevel_8", 3}, {"HLevel_9", 3}, {"HLevel_10", 3},
                {"HLevel_11", 3}, {"HLevel_12", 3}, {"HLevel_13", 3}, {"HLevel_14", 3}, {"HLevel_15", 3},
                {"HLevel_16", 3}, {"HLevel_17", 3}, {"HLevel_18", 3}, {"HLevel_19", 3}, {"HLevel_20", 3},
                {"HLevel_21", 3}, {"HLevel_22", 3}, {"HLevel_23", 3}, {"HLevel_24", 3}, {"HLevel_25", 3},
                {"HLevel_26", 3}, {"HLevel_27", 3}, {"HLevel_28", 3}, {"HLevel_29", 3}, {"HLevel_30", 3},
                {"Start_Menu", 0}, {"Level_Menu", 0}, {"Credits", 0}, {"Options", 0}, {"Store", 0}
            };

            if (!PlayerPrefs.HasKey("double"))
            {
                PlayerPrefs.SetInt("double", 1);
                PlayerPrefs.SetInt("magnet", 1);
                PlayerPrefs.SetInt("destroy", 1);
            }
            if (!PlayerPrefs.HasKey("HealthIndicator"))
            {
                PlayerPrefs.SetInt("HealthIndicator", 80);
            }
            if (!PlayerPrefs.HasKey("Badge1"))
            {
                PlayerPrefs.SetString("Badge1", "BadgeEmpty");
                PlayerPrefs.SetString("Badge2", "BadgeEmpty");
                PlayerPrefs.SetString("Badge3", "BadgeEmpty");
                PlayerPrefs.SetString("Badge4", "BadgeEmpty");
                PlayerPrefs.SetString("Badge5", "BadgeEmpty");
            }

            if (!PlayerPrefs.HasKey("HLevel_1"))
            {
                for (int i = 1; i <= 30; i++)
                {
                    PlayerPrefs.SetInt("HLevel_" + i, 0);
                }
            }

            // First-run defaults set all 30 unlock flags to 1, whereas ResetGame unlocks only
            // HLevel_1 to HLevel_3.
            if (!PlayerPrefs.HasKey("HLevel_1_Unlocked"))
            {
                PlayerPrefs.SetInt("HLevel_1_Unlocked", 1);
                PlayerPrefs.SetInt("HLevel_2_Unlocked", 1);
                PlayerPrefs.SetInt("HLevel_3_Unlocked", 1);

                for (int i = 4; i <= 30; i++)
                {
                    PlayerPrefs.SetInt("HLevel_" + i + "_Unlocked", 1);
                }
            }

        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    void Start()
    {
        quitFlag = false;
        quitTimer = 0.333f;
        startDate = System.DateTime.Now;
        // Goes through the setter, so a stored value outside 0..80 is clamped.
        HealthIndicator = PlayerPrefs.GetInt("HealthIndicator");

        if (boringIndicatorTemp > 0)
        {
            boringIndicator = boringIndicatorTemp;
        }
        else
        {
            boringIndicator = 0;
        }

        isMuted = false;
       
        // Without a microphone, micConnected stays false and celebration is never assigned, so
        // RecordCelebration and PlayCelebration depend on a microphone being found here.
        if (Microphone.devices.Length <= 0)
        {
            Debug.LogWarning("Microphone not connected!");
        }
        else //At least one microphone present
        {
            micConnected = true;
            Microphone.GetDeviceCaps(null, out minFreq, out maxFreq);//Gets the frequency of the device
            if (minFreq == 0 && maxFreq == 0)//These 2 lines of code are mainly for windows computers
            {
                // With no usable range reported, recording falls back to 44100 Hz.
                maxFreq = 44100;
            }

            // The second AudioSource holds the celebration clip; MuteCelebration toggles the same
            // source by index.
            celebration = GetComponents<AudioSource>()[1];
        }

        // GetInt returns 0 for a missing key, so the GC_SavWav load starts only after
        // RecordCelebration has stored the flag as 1.
        if (PlayerPrefs.GetInt("celebrationRecorded") == 1)
        {
            StartCoroutine(GC_SavWav.LoadAudio());
            celebrationRecorded = true;
        }

    }



    void Update()
    {
        // After Escape on the start menu, the yes/no animators run for 0.333 seconds of scaled
        // time and are then switched off.
        if (quitFlag)
        {
            quitTimer -= Time.deltaTime;
            if (quitTimer < 0)
            {
                GameObject.Find("yes").GetComponent<Animator>().enabled = false;
                GameObject.Find("no").GetComponent<Animator>().enabled = false;
                quitFlag = false;
            }
        }




        // isEsc is consumed once per set: outside the start and level menus it restores the level
        // music, on them the menu music.
        if (isEsc)
        {
            isEsc = false;
            if (activeLevel != "Start_Menu" && activeLevel != "Level_Menu")
            {
                GetComponents<AudioSource>()[3].Stop();

                if (!audio.isPlaying)
                {
                    audio.Play();
                }
            }
            else if (activeLevel == "Start_Menu" || activeLevel == "Level_Menu")
            {
                if (audio.isPlaying)
                {
                    audio.Stop();
                }

                GetComponents<AudioSource>()[3].Play();
            }

        }


        // Escape acts by scene: the start menu opens the quit prompt, the other menus return to
        // the start menu, the transition screen goes to the level menu, and any other scene
        // toggles pause.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevelName == "Start_Menu")
            {
                quitFlag = true;
                quitTimer = 0.333f;
                Camera.main.transform.position = new Vector3(40.6f, 0.7f, -10f);
                GameObject.Find("yes").GetComponent<Animator>().enabled = true;
                GameObject.Find("no").GetComponent<Animator>().enabled = true;
            }
            else if (Application.loadedLevelName == "Level_Menu" || Application.loadedLevelName == "Options" || Application.loadedLevelName == "Credits" || Application.loadedLevelName == "Store")
            {
                LoadStartMenu();
            }
            else if (Application.loadedLevelName == "Transition_Menu")
            {
                StartCoroutine(LoadLevelsMenu());
            }
            else
            {
                GameObject pauseMenu = GameObject.Find("pauseMenu");

                // Pause state is read from Time.timeScale itself: at 0, Escape resumes and parks
                // the pause menu at y 50; otherwise it freezes time and moves the menu to the
                // camera's x and y.
                if (Time.timeScale == 0)
                {
                    Time.timeScale = 1f;
                    pauseMenu.transform.position = new Vector3(pauseMenu.transform.position.x, 50, pauseMenu.transform.position.z);
                }
                else
                {
                    Time.timeScale = 0;
                    pauseMenu.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, pauseMenu.transform.position.z);
                }

            }
        }

    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 when the level has no saved best; GetCollectedBonesInLevel
    /// gives the same result.
    /// </summary>
    public int GetCollectedBones(string levelName)
    {
        return PlayerPrefs.GetInt(levelName);
    }

    /// <summary>
    /// Throws for a name not in bonesInLevels, as the ActiveLevel setter does.
    /// </summary>
    public int GetLevelBones(string levelName)
    {
        return bonesInLevels[levelName];
    }

    public int LevelBones
    {
        get
        {
            return levelBones;
        }
    }
    public int CurrBones
    {
        get
        {
            return currBones;
        }
        set
        {
            currBones = value;
        }
    }

    public float LevelTime
    {
        get
        {
            return levelTime;
        }
        set
        {
            levelTime = value;
        }
    }

    /// <summary>
    /// Finishes a level: plays the third source and the celebration if one exists, marks the level
    /// completed, records its time, takes 5 health, stores a new best bone count, then loads the
    /// transition screen a second later and applies the mute state to its camera.
    /// </summary>
    public IEnumerator LoadTransitionMenu()
    {

        GetComponents<AudioSource>()[2].Play();

        if (celebration)
        {
            celebration.Play();
        }

        levelCompleted = true;
        levelReplayed = false;
        levelTime = Time.timeSinceLevelLoad;

        // Health drops only when at least 5 remain, so 7 becomes 2 and 3 stays 3.
        if (HealthIndicator >= 5)
        {
            HealthIndicator -= 5;
        }

        // Keeps the best result: a stored 2 with currBones 3 saves 3, a stored 3 with currBones 1
        // leaves 3.
        if (PlayerPrefs.GetInt(activeLevel, 0) < currBones)
        {
            PlayerPrefs.SetInt(activeLevel, currBones);
            PlayerPrefs.Save();
        }


        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the transition waits.
        yield return new WaitForSeconds(1);
        Application.LoadLevel("Transition_Menu");

        yield return new WaitForSeconds(0.001f);

        if (isMuted)
        {
            Camera.main.GetComponent<AudioListener>().enabled = false;
        }
        else
        {
            Camera.main.GetComponent<AudioListener>().enabled = true;
        }
    }

    /// <summary>
    /// Leaves activeLevel unchanged, so LoadNextLevel and UnlockNextLevel still see the last level
    /// set.
    /// </summary>
    public void LoadStartMenu()
    {
        currBones = 0;

        if (audio.isPlaying)
        {
            audio.Stop();
        }

        if (!GetComponents<AudioSource>()[3].isPlaying)
        {
            GetComponents<AudioSource>()[3].Play();
        }


        Application.LoadLevel("Start_Menu");
    }
    int lastPlayedLevel;
    int levelsGroup;

    public IEnumerator LoadLevelsMenu()
    {
        currBones = 0;

        if (audio.isPlaying)
        {
            audio.Stop();
        }

        if (!GetComponents<AudioSource>()[3].isPlaying)
        {
            GetComponents<AudioSource>()[3].Play();
        }

        Application.LoadLevel("Level_Menu");

        // Groups by lastPlayedLevel: 1..8 gives 1, 9..20 gives 2, 21..32 gives 3, 33..40 gives 4,
        // above 40 gives 5; for example 12 gives 2, and 0 before any level has been played gives
        // 1.
        if (lastPlayedLevel <= 8)
        {
            levelsGroup = 1;
        }
        else if (lastPlayedLevel <= 20)
        {
            levelsGroup = 2;
        }
        else if (lastPlayedLevel <= 32)
        {
            levelsGroup = 3;
        }
        else if (lastPlayedLevel <= 40)
        {
            levelsGroup = 4;
        }
        else
        {
            levelsGroup = 5;
        }

        // Waits half a second after the load request before calling Btn_LevelsMenu on the main
        // camera.
        yield return new WaitForSeconds(0.5f);
        Camera.main.GetComponent<Btn_LevelsMenu>().ChangeBadge(levelsGroup);
    }

    /// <summary>
    /// Reassigning ActiveLevel reloads the same scene; because the setter clears levelReplayed, it
    /// has to be set true after the assignment.
    /// </summary>
    public void ReplayLevel()
    {
        ActiveLevel = activeLevel;
        levelCompleted = false;
        levelReplayed = true;
        DoubleActivated = false;
        MagnetActivated = false;
        DestroyActivated = false;
    }

    public void LoadNextLevel()
    {
        DestroyActivated = false;
        DoubleActivated = false;
        MagnetActivated = false;
        levelCompleted = false;
        levelReplayed = false;

        // At lastPlayedLevel 8, 20, 30, 32 or 40 the level menu is shown instead of the next
        // level.
        if (lastPlayedLevel == 8 || lastPlayedLevel == 20 || lastPlayedLevel == 32 || lastPlayedLevel == 40 || lastPlayedLevel == 30)
        {
            StartCoroutine(LoadLevelsMenu());
            return;
        }

        // With the level keys inserted first, the next index after HLevel_5 (index 4) is index 5,
        // HLevel_6.
        List<string> keyList = bonesInLevels.Keys.ToList();
        int indexOfCurrentLevel = keyList.IndexOf(activeLevel);
        int indexOfNextLevel = indexOfCurrentLevel + 1;
        ActiveLevel = keyList[indexOfNextLevel];
    }

    /// <summary>
    /// Toggles AudioSource.mute on the first source only; this is separate from IsMuted, which
    /// disables components and the listener.
    /// </summary>
    public void Mute()
    {

        if (audio.mute)
        {
            audio.mute = false;
        }
        else
        {
            audio.mute = true;
        }
    }

    bool micConnected;
    bool celebrationRecorded;
    public bool MicConnected
    {
        get
        {
            return micConnected;
        }
    }

    int minFreq;
    int maxFreq;

    public Sprite greenMic;

    AudioSource celebration;
    public bool CelebrationRecorded
    {
        get
        {
            return celebrationRecorded;
        }
    }

    /// <summary>
    /// Records 3 seconds from the default microphone into the celebration source with the first and
    /// fourth sources and the listener off, then resumes music (the first source on the transition
    /// screen, the fourth elsewhere), plays the clip, persists the flag and saves the clip through
    /// GC_SavWav as "UserCelebration". The scene needs "mic" and "playRec" objects, and celebration
    /// must have been assigned in Start.
    /// </summary>
    public IEnumerator RecordCelebration()
    {

        GetComponents<AudioSource>()[0].Stop();
        GetComponents<AudioSource>()[3].Stop();
        Camera.main.GetComponent<AudioListener>().enabled = false;
        GameObject.Find("mic").GetComponent<Animator>().enabled = true;
        // null selects the default device; looping with a 3-second length gives a 3-second clip at
        // the rate chosen in Start.
        celebration.clip = Microphone.Start(null, true, 3, maxFreq);

        yield return new WaitForSeconds(3);

        GameObject.Find("mic").GetComponent<Animator>().enabled = false;
        Microphone.End(null);

        Camera.main.GetComponent<AudioListener>().enabled = true;

        if (Application.loadedLevelName == "Transition_Menu")
        {
            GetComponents<AudioSource>()[0].Play();
        }
        else
        {
            GetComponents<AudioSource>()[3].Play();
        }
        celebration.Play();
        celebrationRecorded = true;
        PlayerPrefs.SetInt("celebrationRecorded", 1);

        PlayerPrefs.Save();

        GC_SavWav.Save("UserCelebration", celebration.clip);
        GameObject.Find("playRec").renderer.material.color = new Color32(255, 255, 255, 255);
        GameObject.Find("mic").GetComponent<SpriteRenderer>().sprite = greenMic;
    }

    public AudioSource Celebration
    {
        get
        {
            return celebration;
        }
    }

    public void PlayCelebration()
    {
        celebration.Play();
    }

    /// <summary>
    /// Flips mute on the second source, the one Start assigned to celebration.
    /// </summary>
    public void MuteCelebration()
    {
        AudioSource select = GetComponents<AudioSource>()[1];

        if (!select.mute)
        {
            select.mute = true;
        }
        else
        {
            select.mute = false;
        }
    }

    System.DateTime currentDate;
    System.DateTime startDate;
    System.DateTime oldDate;
 
    /// <summary>
    /// Stores the quit time as DateTime.ToBinary text under "Time" along with the current health,
    /// then clears the static handle.
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerPrefs.SetString("Time", System.DateTime.Now.ToBinary().ToString());
        PlayerPrefs.SetInt("HealthIndicator", HealthIndicator);
        lvlManager = null;
    }

    public int GetCollectedBonesInLevel(string levelName)
    {
        return PlayerPrefs.GetInt(levelName);
    }



    /// <summary>
    /// Any nonzero stored value counts as unlocked; a missing key reads as 0 and gives false.
    /// </summary>
    public bool GetUnlockedLevel(string levelName)
    {
        if (PlayerPrefs.GetInt(levelName) == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public void UnlockNextLevel(string levelName)
    {
        // The next level is taken from activeLevel, not from the argument; for example activeLevel
        // HLevel_4 at index 3 marks "HLevel_5_Unlocked" as 1.
        List<string> keyList = bonesInLevels.Keys.ToList();

        int indexOfCurrentLevel = keyList.IndexOf(activeLevel);

        int indexOfNextLevel = indexOfCurrentLevel + 1;

        string nextLevel = keyList[indexOfNextLevel] + "_Unlocked";

        // Index 29 is HLevel_30, the last level, so completing HLevel_30 unlocks nothing further.
        // Indexing happens before this check, so from a menu key past the end it throws first.
        if (indexOfNextLevel <= 29)
        {
            levelName = keyList[indexOfNextLevel];

            PlayerPrefs.SetInt(nextLevel, 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Restores starting progress: no bones in any level, only the first three levels unlocked,
    /// health 80 in both PlayerPrefs and the field, five empty badges and 10 coins, without calling
    /// PlayerPrefs.Save.
    /// </summary>
    public void ResetGame()
    {
        for (int i = 1; i <= 30; i++)
        {
            PlayerPrefs.SetInt("HLevel_" + i, 0);
        }

        PlayerPrefs.SetInt("HLevel_1_Unlocked", 1);
        PlayerPrefs.SetInt("HLevel_2_Unlocked", 1);
        PlayerPrefs.SetInt("HLevel_3_Unlocked", 1);

        for (int i = 4; i <= 30; i++)
        {
            PlayerPrefs.SetInt("HLevel_" + i + "_Unlocked", 0);
        }

        PlayerPrefs.SetInt("HealthIndicator", 80);
        // Sets the field directly; 80 is already the setter's upper bound.
        this.healthIndicator = 80;

        PlayerPrefs.SetString("Badge1", "BadgeEmpty");
        PlayerPrefs.SetString("Badge2", "BadgeEmpty");
        PlayerPrefs.SetString("Badge3", "BadgeEmpty");
        PlayerPrefs.SetString("Badge4", "BadgeEmpty");
        PlayerPrefs.SetString("Badge5", "BadgeEmpty");

        PlayerPrefs.SetInt("Coins", 10);


    }
}
