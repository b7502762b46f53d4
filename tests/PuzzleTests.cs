/*
 * Solves each puzzle station the way a player would: it reads the shown clues from sprite names
 * and Animator states, then clicks the answer through Program commands. Game.start(n) sets the
 * level, and each test waits 5 s before solving. The private helpers turn the clues into the path
 * of the right part or a wrong one, so the solving tests and the fault test share one reading of
 * each puzzle.
 */
using UnityEngine;
using Xunit;

public class PuzzleTests
{
    [Fact]
    public void leversPulledInTheShownOrderRefillTheBar()
    {
        LevelManager levelManager = Game.start(0);
        Program.run("wait 5");
        string[] levers = { Game.lever(1, true), Game.lever(2, true), Game.lever(3, true) };
        foreach (string lever in levers)
        {
            Program.run("click " + lever);
        }
        Program.run("wait 0.05");
        Assert.True(Game.bar("LeverModule") > 24.9f);
        Assert.Equal(0, levelManager.numberFaults);
    }

    [Fact]
    public void arrowOfTheWayTheGreenGearTurnsRefillsTheBar()
    {
        LevelManager levelManager = Game.start(1);
        Program.run("wait 5");
        // arrow(true) picks the green gear's handle side that matches its turning direction.
        Program.run("click " + arrow(true));
        Program.run("wait 0.05");
        Assert.True(Game.bar("BeltGearModule") > 24.9f);
        Assert.Equal(0, levelManager.numberFaults);
        Assert.Equal("gear_spinning", Game.get<Animator>("BeltGearModule/Gear1").state);
    }

    [Fact]
    public void allThreeDialsAtZeroRefillTheBar()
    {
        Game.start(2);
        Program.run("wait 5");
        int[] clicks = new int[3];
        for (int i = 0; i < 3; i++)
        {
            string pointer = Game.sprite("Manometer/Circle" + i + "/Pointer" + i);
            // The pointer's sprite name ends in a number after its last space; (8 − n) % 8 clicks
            // bring it back to 0, so pointer 3 needs 5 clicks and pointer 0 none.
            clicks[i] = (8 - int.Parse(pointer.Substring(pointer.LastIndexOf(' ') + 1))) % 8;
        }
        // If all three dials already read 0, no click would be made, so dial 0 gets a full turn of
        // 8 clicks that brings it back to 0.
        if (clicks[0] + clicks[1] + clicks[2] == 0)
        {
            clicks[0] = 8;
        }
        for (int i = 0; i < 3; i++)
        {
            for (int k = 0; k < clicks[i]; k++)
            {
                Program.run("click Manometer/Circle" + i);
            }
        }
        Program.run("wait 0.05");
        Assert.True(Game.bar("Manometer") > 24.9f);
    }

    [Fact]
    public void patternOfTheShownColoursRefillsTheBar()
    {
        LevelManager levelManager = Game.start(3);
        Program.run("wait 5");
        Program.run("click " + pattern(true));
        Program.run("wait 0.05");
        Assert.True(Game.bar("Distributor") > 24.9f);
        Assert.Equal(0, levelManager.numberFaults);
    }

    [Fact]
    public void rightChainOrHandleUnderThePipesRefillsTheBar()
    {
        LevelManager levelManager = Game.start(4);
        Program.run("wait 5");
        Program.run("click " + valve(true));
        Program.run("wait 0.05");
        Assert.True(Game.bar("ValveModule") > 24.9f);
        Assert.Equal(0, levelManager.numberFaults);
    }

    [Fact]
    public void pumpStrokesEachNeedAPressAndRefillTheBar()
    {
        Game.start(0);
        Program.run("wait 5");
        // One long drag counts one stroke.
        Program.run("press Pump/Handle");
        Program.run("move -1");
        Program.run("wait 2");
        Program.run("release");
        Program.run("press Pump/Handle");
        Program.run("move -1");
        Program.run("wait 0.6");
        Program.run("release");
        // Two strokes leave the bar unfilled below 22.5.
        Assert.True(Game.bar("Pump") < 22.5f);

        // The third press completes the refill, returns the handle to height 1 and starts the
        // steam animation.
        Program.run("press Pump/Handle");
        Program.run("move -1");
        Program.run("wait 0.1");
        Program.run("release");
        Assert.True(Game.bar("Pump") > 24.8f);
        Assert.Equal(1, Game.get<Transform>("Pump/Handle").position.y);
        Assert.Equal("steam_spreading", Game.get<Animator>("Pump/Steam").state);
    }

    [Fact]
    public void draggingOverTheAccumulatorFillsItsBarAtTheLevelRate()
    {
        LevelManager levelManager = Game.start(5);
        Program.run("wait 6");
        float before = Game.bar("Accumulator");
        Program.run("press Accumulator");
        Program.run("wait 0.5");
        float filled = Game.bar("Accumulator");
        Program.run("release");
        Program.run("wait 0.5");
        // The gain over 0.5 s of holding must match (id − 1) × 0.5 within 0.1, such as 2.5 for an
        // id of 6; after release, the bar loses 0.4 to 0.6 in 0.5 s.
        Assert.InRange(filled - before, (levelManager.id - 1) * 0.5f - 0.1f, (levelManager.id - 1) * 0.5f + 0.1f);
        Assert.InRange(Game.bar("Accumulator"), filled - 0.6f, filled - 0.4f);
    }

    [Fact]
    public void wrongAnswersCountOneFaultEachAndRefillTheBar()
    {
        LevelManager levelManager = Game.start(4);
        Program.run("wait 5");
        string handle = greenHandle();
        string[] grey = { "BeltGearModule/Gear2/Handle2/Left", "BeltGearModule/Gear3/Handle3/Left" };
        // A grey handle, whichever of gears 2 and 3 is not green, takes a click with no fault.
        Program.run("click " + (handle.EndsWith("2") ? grey[1] : grey[0]));
        Assert.Equal(0, levelManager.numberFaults);

        string[] wrong = { Game.lever(1, false), arrow(false), pattern(false), valve(false) };
        string[] stations = { "LeverModule", "BeltGearModule", "Distributor", "ValveModule" };
        for (int i = 0; i < wrong.Length; i++)
        {
            // Each wrong answer adds exactly one fault yet still refills its station's bar.
            Program.run("click " + wrong[i]);
            Program.run("wait 0.05");
            Assert.Equal(i + 1, levelManager.numberFaults);
            Assert.True(Game.bar(stations[i]) > 24.9f, stations[i]);
        }
    }

    [Fact]
    public void stationsTakeNoClickWhileInactiveOrPaused()
    {
        LevelManager levelManager = Game.start(2);
        string pointer = Game.sprite("Manometer/Circle0/Pointer0");
        // Holding the oil bucket shuts the dial and the levers, and after the bucket is put back
        // Pause does the same; only after Resume does a click turn the pointer.
        Program.run("click BucketOil");
        Program.run("click Manometer/Circle0");
        Program.run("click " + Game.lever(1, false));
        Program.run("click BucketOil");
        Program.run("button Pause");
        Program.run("click Manometer/Circle0");
        Program.run("click " + Game.lever(1, false));
        Assert.Equal(pointer, Game.sprite("Manometer/Circle0/Pointer0"));
        Assert.Equal(0, levelManager.numberFaults);

        Program.run("button Resume");
        Program.run("click Manometer/Circle0");
        Assert.NotEqual(pointer, Game.sprite("Manometer/Circle0/Pointer0"));
    }

    private static string greenHandle()
    {
        for (int i = 2; i <= 4; i++)
        {
            string handle = "BeltGearModule/Gear" + i + "/Handle" + i;
            bool green;
            // The green handle is the one among gears 2 to 4 whose Animator has the isGreen bool
            // set; null if none has it.
            if (Game.get<Animator>(handle).bools.TryGetValue("isGreen", out green) && green)
            {
                return handle;
            }
        }
        return null;
    }

    /// <summary>
    /// The arrow of the way the green gear turns, or the other one: gear 2 turns against the shown
    /// arrow, gears 3 and 4 with it.
    /// </summary>
    private static string arrow(bool right)
    {
        string handle = greenHandle();
        bool arrowRight = Game.sprite("BeltGearModule/Arrow") == "arrow right";
        // With the green handle on gear 2 and a right arrow shown, the gear turns left, so
        // arrow(true) gives the Handle2/Left part.
        bool turnsRight = handle.EndsWith("2") ? !arrowRight : arrowRight;
        return handle + (turnsRight == right ? "/Right" : "/Left");
    }

    /// <summary>
    /// The pattern that shows the two colours of the outputs, or another one.
    /// </summary>
    private static string pattern(bool right)
    {
        // Both output sprite names are joined with " then " into the form the pattern sprites are
        // named in; the first of the six patterns that equals it is returned, or the first that
        // differs when a wrong one is asked, and null if none fits.
        string shown = Game.sprite("Distributor/Out1") + " then " + Game.sprite("Distributor/Out2");
        for (int i = 1; i <= 6; i++)
        {
            if ((Game.sprite("Distributor/Pattern" + i) == shown) == right)
            {
                return "Distributor/Pattern" + i;
            }
        }
        return null;
    }

    /// <summary>
    /// Two pipes steaming: the chain of the quiet one; one steaming: its handle. Or a wrong one.
    /// </summary>
    private static string valve(bool right)
    {
        // quiet and loud keep the last pipe of each kind, which pins down the one quiet pipe when
        // two steam and the one loud pipe when one steams.
        int steaming = 0;
        int quiet = 0;
        int loud = 0;
        for (int i = 1; i <= 3; i++)
        {
            if (Game.get<Animator>("ValveModule/steam" + i).state == "steam_spreadingLoop")
            {
                steaming++;
                loud = i;
            }
            else
            {
                quiet = i;
            }
        }
        if (steaming == 2)
        {
            return right ? "ValveModule/steam" + quiet + "/Chain" : "ValveModule/steam" + quiet + "/Handle";
        }
        // Any count but two takes the loud pipe's handle; a wrong answer swaps chain and handle on
        // the same pipe.
        return right ? "ValveModule/steam" + loud + "/Handle" : "ValveModule/steam" + loud + "/Chain";
    }
}
