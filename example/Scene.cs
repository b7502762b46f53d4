/*
 * Builds the game scene into the engine's object list when SceneManager.LoadScene calls build,
 * which ignores the scene name it is given. Each station call registers a station and its bar in
 * the shared elements and sliders lists, in creation order, and hides every station after the
 * first two. At the end these lists become LevelManager's elementList and sliderList. The buckets
 * are wired after the stations so they can fetch each station's Module. Everything here is made
 * while the engine is loading, so no Awake runs until build returns, even for objects shown or
 * hidden here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game scene in code, as the engine would load it: every script on its object, under
/// the names the scripts read, with its fields linked. Sprites, clips and cursors are blank
/// placeholders named for what they show.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Program loads this name and the Restart button reloads it; since build ignores the name, any
    /// name builds this same scene.
    /// </summary>
    public const string game = "Game";

    /// <summary>
    /// What the stations after the first two teach, in unlocking order.
    /// </summary>
    private static readonly string[] tutorials = { "belt gears", "gauges", "distributor", "valve", "accumulator", "coal", "steam furnace", "piston", "steam piston" };

    /// <summary>
    /// Stations in creation order; entry i is paired with the bar at sliders[i].
    /// </summary>
    private static List<GameObject> elements;
    private static List<GameObject> sliders;
    /// <summary>
    /// Parent of every station's bar; it is set before the first station call, because station puts
    /// each bar under it.
    /// </summary>
    private static GameObject bars;

    public static void build(string sceneName)
    {
        // Fresh lists on every build, since Restart rebuilds through here; with the old lists
        // kept, elements.Count would already be 11 and even Pump and LeverModule would start
        // hidden.
        elements = new List<GameObject>();
        sliders = new List<GameObject>();

        GameObject camera = add("Camera", null);
        camera.AddComponent<Camera>();
        // ScreenPointToRay starts a ray at the camera's z and points it along +z, so a point 10
        // along the ray lands on z 0, where the scene's objects stand.
        camera.transform.position = new Vector3(0, 0, -10);

        LevelManager levelManager = add("LevelManager", null).AddComponent<LevelManager>();
        // The first level's music; later levels take theirs from musiqueList, whose names start at
        // "music 2".
        levelManager.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "music 1" };
        levelManager.id = 2;
        levelManager.levelTime = 40;
        levelManager.numberOfFaultsAllow = 5;
        levelManager.slider = add("LevelBar", null).AddComponent<Slider>();
        levelManager.levelNumber = add("LevelNumber", null).AddComponent<SpriteRenderer>();
        levelManager.levelNumber.sprite = sprite("level 1");
        GameObject faults = add("Faults", null);
        // One fault icon per fault allowed: with 5 allowed, Fault1 to Fault5 are made, and every
        // one starts hidden.
        levelManager.faultSpriteRendererList = new SpriteRenderer[levelManager.numberOfFaultsAllow];
        for (int i = 0; i < levelManager.numberOfFaultsAllow; i++)
        {
            levelManager.faultSpriteRendererList[i] = add("Fault" + (i + 1), faults).AddComponent<SpriteRenderer>();
            levelManager.faultSpriteRendererList[i].sprite = sprite("fault");
            levelManager.faultSpriteRendererList[i].gameObject.SetActive(false);
        }
        bars = add("Bars", null);

        // The second argument becomes the Module's decreaseTime: 25 for the first seven stations
        // and 30 for the last four.
        GameObject pump = station("Pump", 25);
        GameObject pumpHandle = add("Handle", pump);
        Handle_Drag handleDrag = pumpHandle.AddComponent<Handle_Drag>();
        pumpHandle.AddComponent<AudioSource>();
        handleDrag.nbToWin = 3;
        handleDrag.startingPoint = add("Start", pump);
        handleDrag.endingPoint = add("End", pump);
        handleDrag.startingPoint.transform.position = new Vector3(0, 1, 0);
        handleDrag.endingPoint.transform.position = new Vector3(0, -1, 0);
        // The handle starts on Start at y 1, and End sits at y -1, so a full drag travels 2 units
        // down.
        pumpHandle.transform.position = handleDrag.startingPoint.transform.position;
        handleDrag.handleAnimation = animator(pumpHandle, "idle");
        // "handle" lasts 0.5 seconds, ten frames of 0.05, and then the animator falls back to
        // "idle", its first state.
        handleDrag.handleAnimation.addState("handle", 0.5f);
        handleDrag.steamAnimation = animator(add("Steam", pump), "steam_idle");

        GameObject lever = station("LeverModule", 25);
        Lever_ColorManager colorManager = lever.AddComponent<Lever_ColorManager>();
        lever.AddComponent<AudioSource>();
        colorManager.spriteColors = new Sprite[] { sprite("red"), sprite("green"), sprite("blue") };
        colorManager.handle = new AudioClip { name = "handle" };
        colorManager.wheel = new AudioClip { name = "wheel" };
        for (int i = 1; i <= 3; i++)
        {
            add("Color" + i, lever).AddComponent<SpriteRenderer>();
        }
        add("RedLever", lever).AddComponent<Lever_Click>().color = 'R';
        add("GreenLever", lever).AddComponent<Lever_Click>().color = 'G';
        add("BlueLever", lever).AddComponent<Lever_Click>().color = 'B';

        GameObject belt = station("BeltGearModule", 25);
        BeltGearManager beltGearManager = belt.AddComponent<BeltGearManager>();
        belt.AddComponent<AudioSource>();
        beltGearManager.gear1anim = animator(add("Gear1", belt), "gear_idle");
        for (int i = 2; i <= 4; i++)
        {
            GameObject gear = add("Gear" + i, belt);
            GameObject handle = add("Handle" + i, gear);
            handle.AddComponent<BeltGearHandle>();
            // A bare Animator with no states, so its state stays null and look prints no state for
            // the handle.
            handle.AddComponent<Animator>();
            add("Left", handle).AddComponent<BeltGearArrow>().leftOrRight = false;
            add("Right", handle).AddComponent<BeltGearArrow>().leftOrRight = true;
            if (i == 2)
            {
                // Only gears 2 and 4 get an animator with states; Gear3 has none, and Gear1 gets
                // its animator directly.
                beltGearManager.gear2anim = animator(gear, "gear_idle");
            }
            if (i == 4)
            {
                beltGearManager.gear4anim = animator(gear, "gear_idle");
            }
        }
        beltGearManager.arrow = add("Arrow", belt).AddComponent<SpriteRenderer>();
        beltGearManager.arrowLeft = sprite("arrow left");
        beltGearManager.arrowRight = sprite("arrow right");
        beltGearManager.steam1 = animator(add("Steam1", belt), "steam_idle");
        beltGearManager.steam2 = animator(add("Steam2", belt), "steam_idle");

        GameObject manometer = station("Manometer", 25);
        ManometerModule manometerModule = manometer.AddComponent<ManometerModule>();
        manometer.AddComponent<AudioSource>();
        // Eight sprites per size, named from "big pointer 0" to "big pointer 7".
        manometerModule.bigPointersList = pointers("big");
        manometerModule.smallPointersList = pointers("small");
        manometerModule.mediumPointersList = pointers("medium");
        SpriteRenderer[] pointerRenderers = new SpriteRenderer[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject circle = add("Circle" + i, manometer);
            // Dial i holds Pointer i, the same renderer that is handed on as pointer(i + 1).
            circle.AddComponent<Dial>().number = i;
            pointerRenderers[i] = add("Pointer" + i, circle).AddComponent<SpriteRenderer>();
        }
        manometerModule.pointer1 = pointerRenderers[0];
        manometerModule.pointer2 = pointerRenderers[1];
        manometerModule.pointer3 = pointerRenderers[2];

        GameObject distributor = station("Distributor", 25);
        DistributorManager distributorManager = distributor.AddComponent<DistributorManager>();
        distributor.AddComponent<AudioSource>();
        distributorManager.colorList = new Sprite[] { sprite("yellow"), sprite("purple"), sprite("orange") };
        distributorManager.out1 = add("Out1", distributor).AddComponent<SpriteRenderer>();
        distributorManager.out2 = add("Out2", distributor).AddComponent<SpriteRenderer>();
        // Pattern n shows the pair of colours that DistributorManager shows for case n.
        int[,] pairs = { { 0, 1 }, { 1, 0 }, { 2, 1 }, { 0, 2 }, { 2, 0 }, { 1, 2 } };
        for (int i = 0; i < 6; i++)
        {
            GameObject pattern = add("Pattern" + (i + 1), distributor);
            pattern.AddComponent<DistributorPattern>().number = i + 1;
            // Each pattern's sprite name is built from its pair; for example, Pattern1 uses row
            // {0, 1} and is named "yellow then purple".
            pattern.AddComponent<SpriteRenderer>().sprite = sprite(distributorManager.colorList[pairs[i, 0]].name + " then " + distributorManager.colorList[pairs[i, 1]].name);
        }

        GameObject valve = station("ValveModule", 25);
        valve.AddComponent<ValveModule>();
        for (int i = 1; i <= 3; i++)
        {
            GameObject pipe = add("steam" + i, valve);
            animator(pipe, "steam_idle");
            // Each of the three pipes gets a Chain and a Handle child, and each child carries its
            // own AudioSource.
            add("Chain", pipe).AddComponent<ClickChain>().gameObject.AddComponent<AudioSource>();
            add("Handle", pipe).AddComponent<ClickHandle>().gameObject.AddComponent<AudioSource>();
        }

        GameObject accumulator = station("Accumulator", 25);
        accumulator.AddComponent<AccumulatorClick>();
        accumulator.AddComponent<AudioSource>();
        animator(add("Steam", accumulator), "steam_idle");

        GameObject coal = station("CoalModule", 30);
        add("BoilerRoom", coal).AddComponent<CoalModule_BoilerRoom>();

        GameObject furnace = station("SteamFurnaceModule", 30);
        add("Water", furnace).AddComponent<SteamFurnace>().type = false;
        add("Coal", furnace).AddComponent<SteamFurnace>().type = true;

        GameObject piston = station("PistonModule", 30);
        GameObject pistonHandle = add("Handle", piston);
        pistonHandle.AddComponent<AudioSource>();
        // PistonHandle goes on the Handle object, and the same reference is handed to PistonOil on
        // OilCup.
        add("OilCup", piston).AddComponent<PistonOil>().handle = pistonHandle.AddComponent<PistonHandle>();
        animator(add("Steam", pistonHandle), "steam_idle");
        PistonMouvement pistonMouvement = add("Piston", piston).AddComponent<PistonMouvement>();
        pistonMouvement.start = add("Start", piston).transform;
        pistonMouvement.end = add("End", piston).transform;
        pistonMouvement.start.position = new Vector3(0, 3, 0);
        pistonMouvement.end.position = new Vector3(0, 1, 0);
        // The piston starts at Start, at y 3; End is at y 1.
        pistonMouvement.transform.position = pistonMouvement.start.position;

        GameObject steamPiston = station("SteamPistonModule", 30);
        string[] supplies = { "Water", "Coal", "Oil" };
        GameObject steamPistonHandle = add("Handle", steamPiston);
        steamPistonHandle.AddComponent<AudioSource>();
        SteamPistonHandle steamHandle = steamPistonHandle.AddComponent<SteamPistonHandle>();
        for (int i = 0; i < 3; i++)
        {
            SteamPistonModule part = add(supplies[i], steamPiston).AddComponent<SteamPistonModule>();
            // The type follows the supplies order, 0 water, 1 coal and 2 oil, and all three parts
            // share one handle.
            part.type = i;
            part.handle = steamHandle;
        }

        // Eleven stations in total; the nine after the first two line up with the nine tutorial
        // entries.
        levelManager.elementList = elements.ToArray();
        levelManager.sliderList = sliders.ToArray();
        levelManager.tutoList = new Sprite[tutorials.Length];
        levelManager.levelNumberList = new Sprite[tutorials.Length];
        levelManager.musiqueList = new AudioClip[tutorials.Length];
        // Entry i belongs to level i + 2, so entry 0 is "level 2" with "music 2"; level 1's sprite
        // and music were set on the level manager above.
        for (int i = 0; i < tutorials.Length; i++)
        {
            levelManager.tutoList[i] = sprite("tutorial: " + tutorials[i]);
            levelManager.levelNumberList[i] = sprite("level " + (i + 2));
            levelManager.musiqueList[i] = new AudioClip { name = "music " + (i + 2) };
        }

        BucketWater water = add("BucketWater", null).AddComponent<BucketWater>();
        // GetComponent ignores whether an object is active, so the hidden stations' Modules are
        // still found.
        water.steamFurnace = furnace.GetComponent<Module>();
        water.steamPiston = steamPiston.GetComponent<Module>();
        water.cursor = new Texture2D { name = "water" };
        BucketOil oil = add("BucketOil", null).AddComponent<BucketOil>();
        oil.pistonModule = piston.GetComponent<Module>();
        oil.steamPiston = steamPiston.GetComponent<Module>();
        oil.cursor = new Texture2D { name = "oil" };
        CoalModule_Bucket coalBucket = add("CoalModule_Bucket", null).AddComponent<CoalModule_Bucket>();
        coalBucket.coalModule = coal.GetComponent<Module>();
        coalBucket.steamFurnace = furnace.GetComponent<Module>();
        coalBucket.steamPiston = steamPiston.GetComponent<Module>();
        coalBucket.cursor = new Texture2D { name = "coal" };
        // Collected only to give each bucket an AudioSource.
        MonoBehaviour[] buckets = { water, oil, coalBucket };
        foreach (MonoBehaviour bucket in buckets)
        {
            bucket.gameObject.AddComponent<AudioSource>();
        }
        // A chained assignment, so all three buckets share one clip object per name.
        water.water1 = oil.water1 = coalBucket.water1 = new AudioClip { name = "water1" };
        water.water2 = oil.water2 = coalBucket.water2 = new AudioClip { name = "water2" };

        // The on-screen buttons; the start calls what each one is wired to.
        add("Pause", null);
        add("SceneManagement", null).AddComponent<SceneManagement>().pauseScreen = screen("PauseScreen", "Resume");
        levelManager.nextLevelScreen = screen("NextLevelScreen", "Next");
        levelManager.nextLevelScreenImage = add("Image", levelManager.nextLevelScreen.gameObject).AddComponent<Image>();
        levelManager.gameOverScreen = screen("GameOverScreen", "Replay");
        // Restart sits under both GameOverScreen and WinScreen, so the button is accepted while
        // either screen shows.
        add("Restart", levelManager.gameOverScreen.gameObject);
        levelManager.winScreen = screen("WinScreen", "Restart");
    }

    private static GameObject add(string name, GameObject parent)
    {
        // The constructor adds the object to Engine.objects, and it always starts as a root until
        // the parent is set.
        GameObject o = new GameObject(name);
        if (parent != null)
        {
            // The Transform.parent setter also appends the object to the parent's children, which
            // fixes the order that look and GetComponentsInChildren walk.
            o.transform.parent = parent.transform;
        }
        return o;
    }

    private static Sprite sprite(string name)
    {
        return new Sprite { name = name };
    }

    private static Animator animator(GameObject o, string firstState)
    {
        // The first state added is where the animator starts and stays, because its length of 0
        // never ends.
        Animator a = o.AddComponent<Animator>();
        a.addState(firstState, 0);
        // These two states end after 1 second, 20 frames of 0.05, and fall back to the first
        // state.
        a.addState("steam_spreading", 1);
        a.addState("gear_spinning", 1);
        return a;
    }

    /// <summary>
    /// A station with its Module, and its bar under Bars. Stations after the first two wait, hidden,
    /// for their level.
    /// </summary>
    private static GameObject station(string name, float decreaseTime)
    {
        GameObject o = add(name, null);
        GameObject bar = add(name, bars);
        Module module = o.AddComponent<Module>();
        module.decreaseTime = decreaseTime;
        module.slider = bar.AddComponent<Slider>();
        // The count is checked before the Add, so the first two calls see 0 and 1 and stay shown.
        if (elements.Count >= 2)
        {
            o.SetActive(false);
            // The bar sits under Bars rather than under its station, so it has to be hidden on its
            // own.
            bar.SetActive(false);
        }
        elements.Add(o);
        sliders.Add(bar);
        return o;
    }

    private static Sprite[] pointers(string size)
    {
        Sprite[] list = new Sprite[8];
        for (int i = 0; i < 8; i++)
        {
            list[i] = sprite(size + " pointer " + i);
        }
        return list;
    }

    /// <summary>
    /// A hidden screen holding its button.
    /// </summary>
    private static CanvasRenderer screen(string name, string button)
    {
        GameObject o = add(name, null);
        // The button is added before the screen is hidden, so it is hidden along with the screen.
        add(button, o);
        o.SetActive(false);
        // The CanvasRenderer only serves as a handle; showing or hiding its gameObject shows or
        // hides the screen.
        return o.AddComponent<CanvasRenderer>();
    }
}
