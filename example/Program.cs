using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The start does the engine's part: it loads the game scene, runs frames of a fixed length and
/// takes a player's commands from standard input, one a line.
/// </summary>
public static class Program
{
    public const float frameSeconds = 0.05f;
    private static bool quit;

    public static void Main()
    {
        Application.quitting += stop;
        start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            run(line);
        }
    }

    public static void start()
    {
        Engine.buildScene = Scene.build;
        SceneManager.LoadScene(Scene.game);
    }

    /// <summary>
    /// Runs one command: look, click PATH, press PATH, move Y, release, wait SECONDS, button NAME or
    /// cancel. An unknown command or path is said and skipped.
    /// </summary>
    public static void run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        float number;
        bool isNumber = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        GameObject o;
        switch (words[0])
        {
            case "look":
                look();
                break;
            case "click":
                o = find(argument);
                if (o != null)
                {
                    Engine.press(o);
                    Engine.frame(frameSeconds);
                    Engine.release();
                }
                break;
            case "press":
                o = find(argument);
                if (o != null)
                {
                    Engine.press(o);
                }
                break;
            case "move" when isNumber:
                Input.mousePosition = new Vector3(Input.mousePosition.x, number, 0);
                break;
            case "release":
                Engine.release();
                break;
            case "wait" when isNumber:
                for (int i = 0; i < Math.Round(number / frameSeconds); i++)
                {
                    Engine.frame(frameSeconds);
                }
                break;
            case "button":
                button(argument);
                break;
            case "cancel":
                Engine.buttonDown("Cancel");
                Engine.frame(frameSeconds);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// The shown object at that path, as look prints it; null when there is none.
    /// </summary>
    public static GameObject find(string path)
    {
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
        {
            if (pathOf(t) == path)
            {
                return t.gameObject;
            }
        }
        Console.WriteLine("unknown path: " + path);
        return null;
    }

    /// <summary>
    /// Presses an on-screen button while the screen that holds it shows, then runs a frame.
    /// </summary>
    private static void button(string name)
    {
        bool shown = false;
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
        {
            shown = shown || t.name == name;
        }
        LevelManager levelManager = Object.FindObjectOfType<LevelManager>();
        SceneManagement sceneManagement = Object.FindObjectOfType<SceneManagement>();
        switch (shown ? name : "")
        {
            case "Pause":
                sceneManagement.pause();
                break;
            case "Resume":
                sceneManagement.unpause();
                break;
            case "Next":
                levelManager.nextLevel();
                break;
            case "Replay":
                levelManager.replay();
                break;
            case "Restart":
                sceneManagement.loadScene(Scene.game);
                break;
            default:
                Console.WriteLine("no such button shown: " + name);
                return;
        }
        Engine.frame(frameSeconds);
    }

    /// <summary>
    /// Prints the faults and the cursor, then every shown object in the order of the scene.
    /// </summary>
    private static void look()
    {
        LevelManager levelManager = Object.FindObjectOfType<LevelManager>();
        Console.WriteLine("faults " + levelManager.numberFaults + " of " + levelManager.numberOfFaultsAllow + ", cursor " + (Cursor.texture == null ? "arrow" : Cursor.texture.name));
        foreach (Transform root in Object.FindObjectsOfType<Transform>())
        {
            if (root.parent == null)
            {
                foreach (Transform t in root.GetComponentsInChildren<Transform>())
                {
                    describe(t);
                }
            }
        }
    }

    /// <summary>
    /// One object: its path, its sprite, its animator's state and the bools set true, its bar, and
    /// its height when it is not 0.
    /// </summary>
    private static void describe(Transform t)
    {
        string line = pathOf(t);
        SpriteRenderer spriteRenderer = t.GetComponent<SpriteRenderer>();
        if (spriteRenderer != null && spriteRenderer.sprite != null)
        {
            line += ", " + spriteRenderer.sprite.name;
        }
        Image image = t.GetComponent<Image>();
        if (image != null && image.sprite != null)
        {
            line += ", " + image.sprite.name;
        }
        Animator animator = t.GetComponent<Animator>();
        if (animator != null)
        {
            line += animator.state != null ? ", " + animator.state : "";
            foreach (string name in animator.bools.Keys)
            {
                line += animator.bools[name] ? ", " + name : "";
            }
        }
        Slider slider = t.GetComponent<Slider>();
        if (slider != null)
        {
            line += ", bar " + text(slider.value) + " of " + text(slider.maxValue);
        }
        if (t.position.y != 0)
        {
            line += ", y " + text(t.position.y);
        }
        Console.WriteLine(line);
    }

    private static string pathOf(Transform t)
    {
        return t.parent == null ? t.name : pathOf(t.parent) + "/" + t.name;
    }

    private static string text(float value)
    {
        return value.ToString("0.0#", CultureInfo.InvariantCulture);
    }

    private static void stop()
    {
        quit = true;
    }
}
