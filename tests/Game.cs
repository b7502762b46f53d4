using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scene that the start builds, through the start's own commands.
/// </summary>
internal static class Game
{
    /// <summary>
    /// Loads the game anew with time running, then plays that many levels out and presses Next after
    /// each; the levels after the first are cut to 20 seconds, short of any bar.
    /// </summary>
    public static LevelManager start(int levels)
    {
        Time.timeScale = 1;
        Program.start();
        LevelManager levelManager = Object.FindObjectOfType<LevelManager>();
        for (int i = 0; i < levels; i++)
        {
            Program.run(i == 0 ? "wait 40.05" : "wait 20.05");
            levelManager.levelTime = 20;
            Program.run("button Next");
        }
        return levelManager;
    }

    public static T get<T>(string path)
    {
        return Program.find(path).GetComponent<T>();
    }

    public static string sprite(string path)
    {
        return get<SpriteRenderer>(path).sprite.name;
    }

    public static float bar(string station)
    {
        return get<Slider>("Bars/" + station).value;
    }

    /// <summary>
    /// The lever of the colour shown at that place of the code, or a lever of another colour.
    /// </summary>
    public static string lever(int place, bool right)
    {
        string color = sprite("LeverModule/Color" + place);
        if (!right)
        {
            color = color == "red" ? "green" : "red";
        }
        return "LeverModule/" + char.ToUpper(color[0]) + color.Substring(1) + "Lever";
    }
}
