/*
 * Drives the bucket stations through Program commands: each test starts at a level with
 * Game.start, picks up a bucket, clicks a station part, then reads the bars, the cursor texture
 * and the fault count. The held bucket shows as the cursor texture. While one is held, a wrong
 * lever adds no fault, so tests put buckets back before checking other clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BucketTests
{
    [Fact]
    public void coalFromTheBucketIntoTheBoilerRoomRefillsTheBar()
    {
        // Game.start(0) is level 1, so six levels played out leave level 7.
        LevelManager levelManager = Game.start(6);
        Program.run("wait 5");
        Program.run("click CoalModule_Bucket");
        // With coal held, the other buckets are ignored and the cursor stays coal.
        Program.run("click BucketWater");
        Program.run("click BucketOil");
        Program.run("click " + Game.lever(1, false));
        Assert.Equal("coal", Cursor.texture.name);
        Assert.Equal(0, levelManager.numberFaults);

        Program.run("click CoalModule/BoilerRoom");
        Program.run("wait 0.05");
        // Dropping the coal refills the bar above 29.9 and empties the hand, after which the wrong
        // lever counts again.
        Assert.True(Game.bar("CoalModule") > 29.9f);
        Assert.Null(Cursor.texture);
        Program.run("click " + Game.lever(1, false));
        Assert.Equal(1, levelManager.numberFaults);
    }

    [Fact]
    public void furnaceTakesWaterAndCoalInEitherOrder()
    {
        Game.start(7);
        Program.run("wait 5");
        supply("BucketWater", "SteamFurnaceModule/Water");
        // Water alone must not refill: after about 5 s of drain the bar stays under 25.5 until
        // coal comes.
        Assert.True(Game.bar("SteamFurnaceModule") < 25.5f);
        supply("CoalModule_Bucket", "SteamFurnaceModule/Coal");
        Assert.True(Game.bar("SteamFurnaceModule") > 29.9f);

        Program.run("wait 5");
        supply("CoalModule_Bucket", "SteamFurnaceModule/Coal");
        supply("BucketWater", "SteamFurnaceModule/Water");
        Assert.True(Game.bar("SteamFurnaceModule") > 29.9f);
    }

    [Fact]
    public void oiledPistonHandleRefillsTheBarOnceAndRaisesThePiston()
    {
        Game.start(8);
        Program.run("wait 5");
        // Two units of fall over a 30 s bar.
        Assert.InRange(Game.get<Transform>("PistonModule/Piston").position.y, 2.6f, 2.7f);
        supply("BucketOil", "PistonModule/OilCup");
        Assert.Null(Cursor.texture);
        // Oil only arms the handle; the handle click does the refill and raises the piston.
        Program.run("click PistonModule/Handle");
        Program.run("wait 0.05");
        Assert.True(Game.bar("PistonModule") > 29.9f);
        Assert.True(Game.get<Transform>("PistonModule/Piston").position.y > 2.99f);

        // Two seconds on, a second click without fresh oil must not refill, so the bar stays below
        // 28.5.
        Program.run("wait 2");
        Program.run("click PistonModule/Handle");
        Program.run("wait 0.05");
        Assert.True(Game.bar("PistonModule") < 28.5f);
    }

    [Fact]
    public void steamPistonHandleArmedByAllThreeSuppliesRefillsTheBar()
    {
        Game.start(9);
        Program.run("wait 5");
        supply("BucketOil", "SteamPistonModule/Oil");
        supply("BucketWater", "SteamPistonModule/Water");
        supply("CoalModule_Bucket", "SteamPistonModule/Coal");
        Program.run("click SteamPistonModule/Handle");
        Program.run("wait 0.05");
        Assert.True(Game.bar("SteamPistonModule") > 29.9f);
    }

    [Fact]
    public void heldBucketGoesBackOnASecondClickAtLevelEndAndAtGameOver()
    {
        LevelManager levelManager = Game.start(0);
        // A second click on the held bucket puts it back, so the wrong lever then costs a fault.
        Program.run("click BucketOil");
        Assert.Equal("oil", Cursor.texture.name);
        Program.run("click BucketOil");
        Assert.Null(Cursor.texture);
        Program.run("click " + Game.lever(1, false));
        Assert.Equal(1, levelManager.numberFaults);

        Program.run("click " + Game.lever(1, false));
        Program.run("click " + Game.lever(1, false));
        // Water is held when game over comes; that screen must put the bucket back and clear the
        // cursor.
        Program.run("click BucketWater");
        Program.run("wait 25.05");
        Assert.True(levelManager.gameOverScreen.gameObject.activeInHierarchy);
        Assert.False(Object.FindObjectOfType<BucketWater>().inHand);
        Assert.Null(Cursor.texture);

        Program.run("button Replay");
        // Same check at level end, as the 40 s first level runs out with coal held.
        Program.run("click CoalModule_Bucket");
        Program.run("wait 40.05");
        Assert.True(levelManager.nextLevelScreen.gameObject.activeInHierarchy);
        Assert.False(Object.FindObjectOfType<CoalModule_Bucket>().inHand);
        Assert.Null(Cursor.texture);
    }

    [Fact]
    public void wrongPartsDisabledBucketsAndUnarmedHandlesDoNothing()
    {
        Game.start(9);
        Program.run("wait 5");
        Program.run("click BucketWater");
        Program.run("click BucketOil");
        // Water is held, so the coal and oil slots reject it and the cursor keeps water.
        Program.run("click SteamFurnaceModule/Coal");
        Program.run("click SteamPistonModule/Oil");
        Assert.Equal("water", Cursor.texture.name);
        Program.run("click BucketWater");

        // Each machine is left short: coal without water, oil alone, and two handles clicked
        // unarmed.
        supply("CoalModule_Bucket", "SteamFurnaceModule/Coal");
        supply("BucketOil", "SteamPistonModule/Oil");
        Program.run("click PistonModule/Handle");
        Program.run("click SteamPistonModule/Handle");
        // No bucket is held now: the bucket stations are off again.
        Program.run("click CoalModule/BoilerRoom");
        Program.run("click PistonModule/OilCup");
        Program.run("wait 0.05");
        string[] stations = { "SteamFurnaceModule", "SteamPistonModule", "PistonModule", "CoalModule" };
        foreach (string station in stations)
        {
            // Each bar is compared with its own slider maximum; after over 5 s of drain, a bar
            // that was not refilled lies below maxValue − 4.5.
            Assert.True(Game.bar(station) < Game.get<Slider>("Bars/" + station).maxValue - 4.5f, station);
        }
    }

    private static void supply(string bucket, string part)
    {
        Program.run("click " + bucket);
        Program.run("click " + part);
        Program.run("wait 0.05");
    }
}
