/*
 * Checks the level flow through Program commands: the timer ending into the tutorial screen and
 * Next, the last level's win screen, faults leading to game over and Replay, Pause and Resume,
 * Restart and the quit command. Screens are checked by activeInHierarchy and the freeze by
 * Time.timeScale, which is 0 while a screen is up and 1 after leaving it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void levelEndShowsTheTutorialAndNextUnlocksTheNextStation()
    {
        LevelManager levelManager = Game.start(0);
        // Game.start(0) waits nothing itself, so this wait is the whole 40 s first level.
        Program.run("wait 40.05");
        Assert.Equal(0, Time.timeScale);
        Assert.True(levelManager.nextLevelScreen.gameObject.activeInHierarchy);
        Assert.Equal("tutorial: belt gears", levelManager.nextLevelScreenImage.sprite.name);

        Program.run("button Next");
        Assert.Equal(1, Time.timeScale);
        Assert.False(levelManager.nextLevelScreen.gameObject.activeInHierarchy);
        Assert.NotNull(Program.find("BeltGearModule"));
        Assert.Equal(28, Game.get<Slider>("Bars/Pump").maxValue);
        Assert.Equal("level 2", Game.sprite("LevelNumber"));
        Assert.Equal("music 2", levelManager.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void lastLevelEndsOnTheWinScreen()
    {
        // Nine levels played leave level 10, which runs 20 s and ends on the win screen instead of
        // a tutorial.
        LevelManager levelManager = Game.start(9);
        Assert.NotNull(Program.find("SteamPistonModule"));
        Program.run("wait 20.05");
        Assert.True(levelManager.winScreen.gameObject.activeInHierarchy);
        Assert.False(levelManager.nextLevelScreen.gameObject.activeInHierarchy);
    }

    [Fact]
    public void faultsEndTheGameAndReplayKeepsTheLevel()
    {
        LevelManager levelManager = Game.start(0);
        Program.run("wait 25.05");
        Assert.NotNull(Program.find("Faults/Fault2"));
        // Wrong levers pile up faults until game over freezes time.
        for (int i = 0; i < 3; i++)
        {
            Program.run("click " + Game.lever(1, false));
        }
        Assert.Equal(0, Time.timeScale);
        Assert.True(levelManager.gameOverScreen.gameObject.activeInHierarchy);

        // Replay keeps level 1 but clears the faults and refills both the pump bar and the level
        // timer slider.
        Program.run("button Replay");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, levelManager.numberFaults);
        Assert.False(levelManager.faultSpriteRendererList[0].gameObject.activeInHierarchy);
        Assert.True(Game.bar("Pump") > 24.9f);
        Assert.True(levelManager.slider.value > 39.9f);
        Assert.Equal("level 1", Game.sprite("LevelNumber"));
    }

    [Fact]
    public void pausePutsTheBucketBackAndTakesNoClickUntilResume()
    {
        LevelManager levelManager = Game.start(0);
        Program.run("click BucketWater");
        Assert.Equal("water", Cursor.texture.name);
        Program.run("button Pause");
        Assert.Null(Cursor.texture);
        Assert.False(Object.FindObjectOfType<BucketWater>().inHand);
        // While paused, a wrong lever adds no fault and 5 s pass without the timer moving.
        Program.run("click " + Game.lever(1, false));
        Program.run("wait 5");
        Assert.Equal(0, levelManager.numberFaults);
        Assert.True(levelManager.slider.value > 39.9f);

        Program.run("button Resume");
        Program.run("click " + Game.lever(1, false));
        Assert.Equal(1, levelManager.numberFaults);
    }

    [Fact]
    public void restartLoadsTheSceneAnewAndCancelQuits()
    {
        LevelManager levelManager = Game.start(0);
        for (int i = 0; i < 5; i++)
        {
            Program.run("click " + Game.lever(1, false));
        }
        // Restart replaces the LevelManager with a fresh one, so the old reference is kept to
        // compare against.
        Program.run("button Restart");
        Assert.Equal(1, Time.timeScale);
        LevelManager loaded = Object.FindObjectOfType<LevelManager>();
        Assert.NotSame(levelManager, loaded);
        Assert.Equal(0, loaded.numberFaults);
        Assert.False(loaded.gameOverScreen.gameObject.activeInHierarchy);

        bool quit = false;
        System.Action onQuit = delegate { quit = true; };
        // Quitting is seen through Application.quitting; the handler is removed again so it does
        // not outlive this test and its captured flag.
        Application.quitting += onQuit;
        Program.run("cancel");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
