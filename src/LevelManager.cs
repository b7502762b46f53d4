/*
 * Runs each level: a countdown shown on a slider, a fault counter with a game-over limit, and the
 * exclusive mode while a bucket is held. When time runs out it pauses the game and shows the win
 * screen or the next-level screen. From those screens, nextLevel and replay resume play. nextLevel
 * reveals one more element and resets every puzzle.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Both arrays are indexed by id: nextLevel enables entry id in each, then increments id.
    /// </summary>
    public GameObject[] elementList;
    public GameObject[] sliderList;
    public int id;
    public float levelTime;
    /// <summary>
    /// Seconds left in the current level, counting down from levelTime.
    /// </summary>
    private float countTime;

    public Slider slider;

    /// <summary>
    /// Faults so far; one fault marker is lit per fault, starting at index 0.
    /// </summary>
    public int numberFaults;
    public int numberOfFaultsAllow;
    public CanvasRenderer gameOverScreen;
    public CanvasRenderer winScreen;
    public CanvasRenderer nextLevelScreen;
    public Image nextLevelScreenImage;
    public Sprite[] tutoList;
    public AudioClip[] musiqueList;
    public SpriteRenderer levelNumber;
    public Sprite[] levelNumberList;
    public SpriteRenderer[] faultSpriteRendererList;

    // Use this for initialization
    void Start()
    {
        // The slider runs from levelTime down to 0, so a full bar means the full time is left.
        countTime = levelTime;
        slider.maxValue = levelTime;
        slider.minValue = 0;
        slider.value = levelTime;
        numberFaults = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is 0 while Time.timeScale is 0, so the countdown freezes once the level
        // is paused.
        countTime -= Time.deltaTime;
        slider.value = countTime;

        // This block reruns every frame while countTime stays at or below 0, until nextLevel or
        // replay resets the timer.
        if (countTime <= 0)
        {
            Time.timeScale = 0;
            // Any held bucket is put down first, so the cursor and module states are restored
            // before the end screen appears.
            if (FindObjectOfType<BucketWater>().inHand)
            {
                FindObjectOfType<BucketWater>().waterUsed();
            }
            if (FindObjectOfType<BucketOil>().inHand)
            {
                FindObjectOfType<BucketOil>().oilUsed();
            }
            if (FindObjectOfType<CoalModule_Bucket>().inHand)
            {
                FindObjectOfType<CoalModule_Bucket>().coalUsed();
            }
            // Once id has passed the last element there is nothing left to reveal, so the game is
            // won.
            if (id >= elementList.Length)
            {
                winScreen.gameObject.SetActive(true);
            }
            else
            {
                nextLevelScreen.gameObject.SetActive(true);
                // tutoList is offset by 2 from id: with id 2, tutoList[0] is shown.
                nextLevelScreenImage.sprite = tutoList[id - 2];
            }
        }
    }

    public void addFault()
    {
        // The marker is lit before the limit check, so faultSpriteRendererList needs at least
        // numberOfFaultsAllow entries. For example, an allowance of 3 ends the game on the third
        // fault, which lights index 2.
        numberFaults++;
        faultSpriteRendererList[numberFaults - 1].gameObject.SetActive(true);
        if (numberFaults >= numberOfFaultsAllow)
        {
            if (FindObjectOfType<BucketWater>().inHand)
            {
                FindObjectOfType<BucketWater>().waterUsed();
            }
            if (FindObjectOfType<BucketOil>().inHand)
            {
                FindObjectOfType<BucketOil>().oilUsed();
            }
            if (FindObjectOfType<CoalModule_Bucket>().inHand)
            {
                FindObjectOfType<CoalModule_Bucket>().coalUsed();
            }
            // Pausing freezes the countdown and every handler here that tests Time.timeScale.
            Time.timeScale = 0;
            gameOverScreen.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// val selects the bucket, as the callers pass it: 0 coal, 1 water, 2 oil. Modules are matched
    /// by GameObject name; the listed ones become active and all others inactive. Any other val
    /// leaves the modules unchanged.
    /// </summary>
    public void inactivate(int val)
    {
        Module[] modulesList = FindObjectsOfType<Module>();
        foreach (Module m in modulesList)
        {
            switch (val)
            {
                case 0:
                    if (m.name == "CoalModule" || m.name == "SteamFurnaceModule" || m.name == "SteamPistonModule")
                    {
                        m.active = true;
                    }
                    else
                    {
                        m.active = false;
                    }
                    break;
                case 1:
                    if (m.name == "SteamFurnaceModule" || m.name == "SteamPistonModule")
                    {
                        m.active = true;
                    }
                    else
                    {
                        m.active = false;
                    }
                    break;
                case 2:
                    if (m.name == "PistonModule" || m.name == "SteamPistonModule")
                    {
                        m.active = true;
                    }
                    else
                    {
                        m.active = false;
                    }
                    break;
                default:
                    break;
            }
        }
        // The other two buckets are disabled so only one can be held at a time. The held bucket
        // keeps active, so a second click can still put it down.
        switch (val)
        {
            case 0:
                FindObjectOfType<BucketWater>().active = false;
                FindObjectOfType<BucketOil>().active = false;
                break;
            case 1:
                FindObjectOfType<CoalModule_Bucket>().active = false;
                FindObjectOfType<BucketOil>().active = false;
                break;
            case 2:
                FindObjectOfType<CoalModule_Bucket>().active = false;
                FindObjectOfType<BucketWater>().active = false;
                break;
        }
    }
    /// <summary>
    /// Undoes inactivate: the four bucket stations go off, as at the start, and every other module
    /// comes back on, with the other two buckets.
    /// </summary>
    public void activateElements(int val)
    {
        Module[] modulesList = FindObjectsOfType<Module>();
        foreach (Module m in modulesList)
        {
            // All three cases set the same module states, matched by GameObject name; they differ
            // only in which buckets are re-enabled below.
            switch (val)
            {
                case 0:
                    if (m.name == "CoalModule" || m.name == "PistonModule" || m.name == "SteamFurnaceModule" || m.name == "SteamPistonModule")
                    {
                        m.active = false;
                    }
                    else
                    {
                        m.active = true;
                    }
                    break;
                case 1:
                    if (m.name == "CoalModule" || m.name == "PistonModule" || m.name == "SteamFurnaceModule" || m.name == "SteamPistonModule")
                    {
                        m.active = false;
                    }
                    else
                    {
                        m.active = true;
                    }
                    break;
                case 2:
                    if (m.name == "CoalModule" || m.name == "PistonModule" || m.name == "SteamFurnaceModule" || m.name == "SteamPistonModule")
                    {
                        m.active = false;
                    }
                    else
                    {
                        m.active = true;
                    }
                    break;
                default:
                    break;
            }
        }
        switch (val)
        {
            case 0:
                FindObjectOfType<BucketWater>().active = true;
                FindObjectOfType<BucketOil>().active = true;
                break;
            case 1:
                FindObjectOfType<CoalModule_Bucket>().active = true;
                FindObjectOfType<BucketOil>().active = true;
                break;
            case 2:
                FindObjectOfType<CoalModule_Bucket>().active = true;
                FindObjectOfType<BucketWater>().active = true;
                break;
        }
    }

    public void nextLevel()
    {
        // Timer, faults and markers are reset, then play resumes, because the next-level screen
        // was shown with the game paused.
        countTime = levelTime;
        slider.value = levelTime;
        numberFaults = 0;
        for (int i = 0; i < faultSpriteRendererList.Length; i++)
        {
            faultSpriteRendererList[i].gameObject.SetActive(false);
        }

        Time.timeScale = 1;
        Module[] modulesList = FindObjectsOfType<Module>();
        foreach (Module m in modulesList)
        {
            // Every Module gets restartSlider and addMaxTime(3f), once for each level passed.
            m.restartSlider();
            m.addMaxTime(3f);
        }
        countTime = levelTime;
        slider.value = levelTime;
        // Reveals element id and its slider, then advances id. For example, from id 2 element 2
        // appears and id becomes 3.
        elementList[id].SetActive(true);
        sliderList[id].SetActive(true);
        id++;
        FindObjectOfType<Handle_Drag>().restart();
        AccumulatorClick accumulatorClick = FindObjectOfType<AccumulatorClick>();
        if (accumulatorClick != null)
        {
            // Strength follows the new id, so the accumulator fills faster each level: at id 4 it
            // gains 4 units per second of pumping.
            accumulatorClick.strenght = id;
        }
        // Each puzzle is restarted only if found, since FindObjectOfType returns null when no
        // active object of that type exists. Handle_Drag is called without this check, so it must
        // be in the scene.
        BeltGearManager beltGearManager = FindObjectOfType<BeltGearManager>();
        if (beltGearManager != null)
        {
            beltGearManager.restart();
        }
        PistonHandle pistonHandle = FindObjectOfType<PistonHandle>();
        if (pistonHandle != null)
        {
            pistonHandle.canHandle = false;
        }
        PistonMouvement pistonMouvement = FindObjectOfType<PistonMouvement>();
        if (pistonMouvement != null)
        {
            pistonMouvement.restart();
        }
        Lever_ColorManager leverColor = FindObjectOfType<Lever_ColorManager>();
        if (leverColor != null)
        {
            leverColor.restart();
        }
        SteamFurnace steamFurnace = FindObjectOfType<SteamFurnace>();
        if (steamFurnace != null)
        {
            steamFurnace.restartBoolOk();
        }
        DistributorManager distributorManager = FindObjectOfType<DistributorManager>();
        if (distributorManager != null)
        {
            distributorManager.restart();
        }
        ManometerModule manometerModule = FindObjectOfType<ManometerModule>();
        if (manometerModule != null)
        {
            manometerModule.restart();
        }
        ValveModule valveModule = FindObjectOfType<ValveModule>();
        if (valveModule != null)
        {
            valveModule.restart();
        }
        SteamPistonModule spm = FindObjectOfType<SteamPistonModule>();
        if (spm != null)
        {
            spm.restartBoolOk();
        }
        nextLevelScreen.gameObject.SetActive(false);
        // Level art and music are indexed by id - 3 after the increment, so the first nextLevel
        // from id 2 uses entry 0.
        levelNumber.sprite = levelNumberList[id - 3];
        // The playback position carries over, so the new track continues from the same moment
        // instead of its start.
        float time = GetComponent<AudioSource>().time;
        GetComponent<AudioSource>().clip = musiqueList[id - 3];
        GetComponent<AudioSource>().time = time;
        GetComponent<AudioSource>().Play();
    }

    public void replay()
    {
        // Restarts the current level after game over with the same resets as nextLevel. Unlike
        // nextLevel, it leaves id, revealed elements, accumulator strength and music unchanged,
        // and makes no addMaxTime call.
        countTime = levelTime;
        slider.value = levelTime;
        numberFaults = 0;
        for (int i = 0; i < faultSpriteRendererList.Length; i++)
        {
            faultSpriteRendererList[i].gameObject.SetActive(false);
        }

        Time.timeScale = 1;
        Module[] modulesList = FindObjectsOfType<Module>();
        foreach (Module m in modulesList)
        {
            m.restartSlider();
        }
        FindObjectOfType<Handle_Drag>().restart();
        PistonHandle pistonHandle = FindObjectOfType<PistonHandle>();
        if (pistonHandle != null)
        {
            pistonHandle.canHandle = false;
        }
        PistonMouvement pistonMouvement = FindObjectOfType<PistonMouvement>();
        if (pistonMouvement != null)
        {
            pistonMouvement.restart();
        }
        BeltGearManager beltGearManager = FindObjectOfType<BeltGearManager>();
        if (beltGearManager != null)
        {
            beltGearManager.restart();
        }
        Lever_ColorManager leverColor = FindObjectOfType<Lever_ColorManager>();
        if (leverColor != null)
        {
            leverColor.restart();
        }
        SteamFurnace steamFurnace = FindObjectOfType<SteamFurnace>();
        if (steamFurnace != null)
        {
            steamFurnace.restartBoolOk();
        }
        DistributorManager distributorManager = FindObjectOfType<DistributorManager>();
        if (distributorManager != null)
        {
            distributorManager.restart();
        }
        ManometerModule manometerModule = FindObjectOfType<ManometerModule>();
        if (manometerModule != null)
        {
            manometerModule.restart();
        }
        ValveModule valveModule = FindObjectOfType<ValveModule>();
        if (valveModule != null)
        {
            valveModule.restart();
        }
        SteamPistonModule spm = FindObjectOfType<SteamPistonModule>();
        if (spm != null)
        {
            spm.restartBoolOk();
        }
        gameOverScreen.gameObject.SetActive(false);
    }


}
