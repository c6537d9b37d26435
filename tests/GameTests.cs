/*
 * Plays the game end to end, one behaviour per test. Each test calls Start with a scene index,
 * which wipes PlayerPrefs, sends console output into log and builds a fresh Player. It then drives
 * the game with text commands through Do and checks the one-line Status summary, objects reached
 * through S, saved PlayerPrefs, Time.timeScale and the captured log. A test that changes static
 * engine state itself, such as the screen size, puts it back before the next test runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game does, played as example/ plays it.</summary>
public class GameTests : Play
{
    [Fact]
    public void MainMenuPlayLoadsTheNextScene()
    {
        Start(0);
        Do("button Btn_Play");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SavedCashShowsOnTheHud()
    {
        Start(5);
        // The value is saved after Start has built the scene, so the check shows the HUD picking
        // it up during the wait that follows rather than at load.
        PlayerPrefs.SetInt("myCash", 250);
        Do("wait 0.02");
        Assert.Equal("250 $", S.cash.text);
    }

    [Fact]
    public void IntroHandsOverToTheCarAfterTheScenesDelay()
    {
        Start(5);
        // The two waits bracket the hand-over: the intro camera is still active at 2.4 s and the
        // car camera at 2.6 s, so the scene's delay lies between them.
        Do("wait 2.4");
        Assert.Contains("camera=intro", Status);
        Assert.Contains("people=boy,girl,firstperson held=no wheel=hidden", Status);
        Do("wait 0.2");
        Assert.Contains("camera=car", Status);
        Assert.Contains("people=boy_sit,girl,firstperson held=no wheel=0", Status);
    }

    [Fact]
    public void SteeringWheelTurnsWithTheMouseAndKeysAndSpringsBack()
    {
        Start(5);
        // Waiting 2.6 s puts the car in control before the drag, since the hand-over happens
        // between 2.4 and 2.6 s.
        Do("wait 2.6", "press 188 92", "move 150 40");
        Assert.EndsWith("wheel=48 steer=0.178", Status);
        // Released and given 0.1 s, the wheel is back at 0, while a single right key turns it only
        // 8.
        Do("release", "wait 0.1");
        Assert.EndsWith("wheel=0 steer=0", Status);
        Do("key right");
        Assert.EndsWith("wheel=8 steer=0.03", Status);
    }

    [Fact]
    public void PickingUpSeatsThePassenger()
    {
        Start(5);
        Do("enter pick", "wait 0.2");
        Assert.Contains("people=boy,girl,passenger,firstperson held=yes", Status);
        // The passenger is held while walking to the car, and after 4 s has sat down and control
        // is released.
        Do("wait 4");
        Assert.Contains("passenger_sit,firstperson held=no", Status);
    }

    [Fact]
    public void DroppingLetsThePassengerOut()
    {
        Start(5);
        Do("enter destination", "wait 0.2");
        Assert.Contains("people=boy,girl,passenger,firstperson held=yes", Status);
        // Reaching the destination swaps the guidance: arrows2 appears while the destination
        // trigger and arrow1 are removed.
        Assert.NotNull(GameObject.Find("arrows2"));
        Assert.Null(GameObject.Find("destination"));
        Assert.Null(GameObject.Find("arrow1"));
        Do("wait 1");
        Assert.Contains("people=boy,girl,firstperson held=no", Status);
    }

    [Fact]
    public void ParkingAtParking3WalksThePassengerOff()
    {
        Start(5);
        Do("wait 0.02");
        // The car camera starts out looking along +z. Parking3 then moves the vehicle to a fixed
        // spot, turns the camera toward the walking passenger and, 5.1 s later, back to the
        // vehicle.
        Assert.Equal(new Vector3(0, 0, 1), S.carCamera.transform.forward);
        Do("enter Parking3");
        Assert.Null(GameObject.Find("Parking3"));
        Assert.Equal(new Vector3(22, -100, 205), S.vehicle.transform.position);
        Assert.Contains("held=yes", Status);
        Assert.True(Facing(S.carCamera, S.firstperson));
        Do("wait 5.1");
        Assert.True(S.finalPoint.activeSelf);
        Assert.False(S.firstperson.activeSelf);
        Assert.True(Facing(S.carCamera, S.vehicle));
        Assert.Contains("held=no", Status);
        Assert.DoesNotContain("has no receiver", log.ToString());
    }

    [Fact]
    public void FinishingAtParking2PaysAndPauses()
    {
        Start(5);
        Do("enter Parking2", "wait 1.1");
        Assert.Equal("walk", S.people[0].animation.lastPlayed);
        Assert.Contains("cash=100 $ lives=3 dialog=success,allBG", Status);
        Assert.Equal(100, PlayerPrefs.GetInt("myCash"));
        Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));
        Assert.Equal(3000, PlayerPrefs.GetInt("Cash"));
        Assert.True(TimeController.isGamePaused);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CollectingALiteDestroysIt()
    {
        Start(5);
        Do("enter lite");
        Assert.Null(GameObject.Find("lite"));
    }

    [Fact]
    public void EachHitCostsALifeAndTheLastFails()
    {
        Start(5);
        // Each hit is followed by a leave, because a repeated hit with no leave in between is not
        // counted again. Two hits take the three lives down to 1, and the third ends the level.
        Do("hit cone", "leave cone", "hit cone", "leave cone");
        Assert.Contains("lives=1 dialog=none", Status);
        Do("hit cone");
        Assert.Contains("lives=0 dialog=failed,allBG", Status);
        Assert.Contains("held=yes", Status);
        Assert.Equal("fail", S.vehicle.GetComponent<AudioSource>().lastPlayed.name);
    }

    [Fact]
    public void TimerCountsDownAndTimesUpOnce()
    {
        Start(5);
        // The timer starts at 150 and shows whole seconds: 150 − 10.5 = 139.5, which reads 139.
        Do("wait 10.5");
        Assert.Contains("timer=139 ", Status);
        Do("wait 140");
        Assert.Contains("timer=0 cash=0 $ lives=3 dialog=timesup,allBG", Status);
        Assert.Contains("wheel=hidden", Status);
        Assert.Equal(0, Time.timeScale);
        Do("button Btn_Resume", "wait 1");
        // Even after Resume and another second, exactly one AdMob line is logged, so the time-up
        // path runs only once.
        Assert.Single(log.ToString().Split('\n'), line => line.StartsWith("AdMob"));
    }

    [Fact]
    public void PauseButtonFreezesAndResumeUndoesIt()
    {
        Start(5);
        // At the default 800×480 screen, 760,440 hits the pause button, while 700,440 in the rule
        // tests misses it.
        Do("wait 2.6", "press 760 440", "release", "wait 1");
        Assert.Contains("dialog=paused,allBG", Status);
        Assert.Contains("wheel=hidden", Status);
        Assert.All(S.pads, pad => Assert.False(pad.activeSelf));
        Assert.Contains("Heyzap: the interstitial 'default' would show", log.ToString());
        Assert.Equal(0, Time.timeScale);
        Do("button Btn_Resume");
        Assert.Contains("dialog=none", Status);
        Assert.Contains("wheel=0", Status);
        Assert.All(S.pads, pad => Assert.True(pad.activeSelf));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DialogsShowWithAnAdAndTheirButtonsLoadScenes()
    {
        Start(5);
        Do("button Dia_GameOver");
        Assert.Contains("dialog=gameover,allBG", Status);
        Assert.False(S.pause.activeSelf);
        Assert.All(S.pads, pad => Assert.False(pad.activeSelf));
        Assert.Contains("AdMob: the interstitial would show", log.ToString());
        Scene before = S;
        Do("button Btn_Restart");
        // The restart reloads scene 5, and its first status line, logged with loading still shown,
        // resets the timer to 150. The new Scene object shows that the level was rebuilt rather
        // than reused.
        Assert.Contains("level=5 camera=intro timer=150 cash=0 $ lives=3 dialog=gameover,allBG,loading", log.ToString());
        Assert.NotSame(before, S);
        Do("button Btn_Next");
        Assert.Equal(6, Application.loadedLevel);
        Do("button Btn_Main");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void BackKeyOnAndroidGoesToTheMainMenu()
    {
        Start(5, android: true);
        Do("back");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ArrowTurnsToItsSecondTargetAfterTheWalk()
    {
        Start(5);
        Do("wait 0.02");
        Assert.True(Facing(S.arrow, S.parkingRef));
        Do("enter Parking3", "wait 5.1");
        Assert.True(Facing(S.arrow, S.finalPoint));
    }

    [Fact]
    public void PathGizmosJoinEachWaypointToTheNext()
    {
        Start(5);
        Do("wait 0.02");
        // Three waypoints give two segments, each joining a point to the next, with no segment
        // closing back to the first.
        Assert.Equal(new[] { (new Vector3(0, -100, 10), new Vector3(0, -100, 20)), (new Vector3(0, -100, 20), new Vector3(10, -100, 30)) }, Gizmos.lines);
    }

    [Fact]
    public void UtilsScaleTheReferenceLayoutAndReadTheBackKey()
    {
        Start(0);
        Screen.width = 1280;
        Screen.height = 720;
        try
        {
            // Scaling from the 800×480 layout: 400 × 1280/800 = 640 and 240 × 720/480 = 360, for
            // both the get and perc helpers.
            Assert.Equal(new[] { 640f, 360f, 640f, 360f }, new[] { Utils.getX(400), Utils.getY(240), Utils.percX(400), Utils.percY(240) });
        }
        finally
        {
            Screen.width = 800;
            Screen.height = 480;
        }
        // Escape stays in keysHeld, yet after one frame the check turns false, so it reports the
        // key only on the frame it went down.
        Input.keysHeld.Add(KeyCode.Escape);
        Assert.True(new Utils().isBackKeyPressed());
        Host.RunFrame(Player.FrameTime);
        Assert.False(new Utils().isBackKeyPressed());
    }
}
