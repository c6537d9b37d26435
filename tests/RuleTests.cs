/*
 * Covers the edge cases behind the play-through: where a touch may steer, when a hit counts, which
 * surfaces cost a life, how saved progress is merged, what an unlisted scene index does and which
 * input is ignored. Each test starts a scene through Play.Start and reads Status and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the game rests on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void OnAndroidOnlyATouchInsideTheWheelAreaSteers()
    {
        Start(5, android: true);
        // A touch at 300,300 falls outside the wheel area and moves nothing, while the same drag
        // from 188,92 steers.
        Do("wait 2.6", "press 300 300", "move 150 150");
        Assert.EndsWith("wheel=0 steer=0", Status);
        Do("release", "press 188 92", "move 150 40");
        Assert.EndsWith("wheel=48 steer=0.178", Status);
        Do("release");
        // Right after release the wheel reads 34 rather than 0, so it eases back over time instead
        // of snapping.
        Assert.EndsWith("wheel=34 steer=0.126", Status);
    }

    [Fact]
    public void AHitCountsOnceUntilTheVehicleLeavesAnythingButGround()
    {
        Start(5);
        Do("hit cone", "hit cone");
        Assert.Contains("lives=2", Status);
        Do("leave ground", "hit cone");
        Assert.Contains("lives=2", Status);
    }

    [Fact]
    public void GroundCostsNothingAndWaterFailsAtOnce()
    {
        Start(5);
        Do("hit ground");
        Assert.Contains("lives=3 dialog=none", Status);
        Do("hit water", "wait 5");
        Assert.Contains("timer=149 cash=0 $ lives=3 dialog=failed,allBG", Status);
        Assert.Contains("held=yes", Status);
        Assert.Equal("fail", S.vehicle.GetComponent<AudioSource>().lastPlayed.name);
    }

    [Fact]
    public void TheBonusIsPaidOnceAndSavedProgressNeverFalls()
    {
        Start(5);
        // The saved Cash and LevelOpen are higher than what a finish writes, so they must survive.
        // myCash stays at 100 after two finishes, so the bonus is paid only once.
        PlayerPrefs.SetInt("Cash", 5000);
        PlayerPrefs.SetInt("LevelOpen", 10);
        Do("enter Parking2", "wait 1.1", "button Btn_Resume", "enter Parking2", "wait 1.1");
        Assert.Equal(100, PlayerPrefs.GetInt("myCash"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(10, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void AnUnlistedSceneStaysInTheIntroAndOnlyPausesAtTheFinish()
    {
        Start(13);
        Do("wait 7");
        Assert.Contains("camera=intro", Status);
        Do("enter Parking2");
        Assert.Contains("dialog=none", Status);
        Assert.Equal(0, PlayerPrefs.GetInt("myCash"));
        // The finish still stops time in scene 13 even though no dialog opens and no cash is paid.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void AClickBesideThePauseButtonDoesNothing()
    {
        Start(5);
        Do("press 700 440", "release");
        Assert.Contains("dialog=none", Status);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheBackKeyDoesNothingInTheEditor()
    {
        Start(5);
        Do("back");
        Assert.Equal(5, Application.loadedLevel);
    }
}
