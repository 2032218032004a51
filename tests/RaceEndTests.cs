using UnityEngine;
using Xunit;
using static Host.CourseScenes;
using static Phone;

public class RaceEndTests
{
    [Fact]
    public void MeterPointsPaintTheHudAndTheThirdCheckpointCountsALap()
    {
        var phone = new Phone();
        phone.Race();
        phone.Do("wait 9.5", "tap PlayerHooks.Accelerator");
        // At 48% of the lap the red meter has its fifth point lit and its sixth still blank.
        phone.DriveTo("Player", Lap * 0.48f);
        string screen = phone.Screen();
        Assert.Contains("MeterRed0/Meter5 [meter_red]\n", screen);
        Assert.Contains("MeterRed0/Meter6 [meter_blank]\n", screen);
        Assert.Contains("MeterBlue0/Meter1 [meter_blue]\n", screen);
        Assert.Contains("MeterBlue0/Meter10 [meter_blank]\n", screen);
        // Past the third checkpoint the lap counts, the first red row is full, and MeterRed1
        // starts.
        phone.DriveTo("Player", Lap + 30);
        screen = phone.Screen();
        Assert.Equal(1, Config.lapCount[1]);
        Assert.Contains("MeterRed0/Meter10 [meter_red]\n", screen);
        Assert.Contains("MeterRed1/Meter1 [meter_red]\n", screen);
        Assert.Contains("PlayerCanvas(Clone)/LapArea/LapCount [lap1]\n", screen);
    }

    [Fact]
    public void AMeterPointOrCheckpointOutOfOrderCountsForNothingUntilTheRightOneComes()
    {
        var phone = new Phone();
        phone.Race();
        phone.Do("wait 9.5");
        GameObject controller = GameObject.FindWithTag("PlayController");
        PlayerDetails hud = controller.GetComponent<CanvasSwitchingComp>().playerDetails;
        hud.CheckMeter(1, 1);
        // Point 3 right after point 1 is ignored until point 2 comes.
        hud.CheckMeter(3, 1);
        Assert.Contains("MeterRed0/Meter3 [meter_blank]\n", phone.Screen());
        hud.CheckMeter(2, 1);
        hud.CheckMeter(3, 1);
        Assert.Contains("MeterRed0/Meter1 [meter_red]\nPlayerCanvas(Clone)/TopCenterArea/MeterRed0/Meter2 [meter_red]\nPlayerCanvas(Clone)/TopCenterArea/MeterRed0/Meter3 [meter_red]\n", phone.Screen());

        GameGoalComp goal = controller.GetComponent<GameGoalComp>();
        // Checkpoints count only in the order 1, 2, 3. Neither 2, 3 before 1, nor 1 then 3, counts
        // a lap.
        goal.CheckLap(2, 1);
        goal.CheckLap(3, 1);
        goal.CheckLap(1, 1);
        goal.CheckLap(3, 1);
        Assert.Equal(0, Config.lapCount[1]);
        goal.CheckLap(2, 1);
        goal.CheckLap(3, 1);
        Assert.Equal(1, Config.lapCount[1]);
    }

    [Fact]
    public void TheSecondLapShowsTheGoalThenTheResultAndSavesTheRecord()
    {
        var phone = new Phone();
        phone.Race(2);
        phone.Do("wait 9.5", "tap PlayerHooks.Accelerator");
        phone.DriveTo("Player", 2 * Lap - 1);
        // Crossing the goal hides the player and timer canvases at once. The result waits about
        // two seconds.
        string screen = phone.Do("wait 0.1", "screen");
        Assert.Contains("GameGoalCanvas(Clone)/CenterArea/Goal [goal]\n", screen);
        Assert.DoesNotContain("PlayerCanvas", screen);
        Assert.DoesNotContain("LapTimerCanvas", screen);
        Assert.DoesNotContain("Result", screen);

        screen = phone.Do("wait 2", "screen");
        // The record is saved as soon as the result shows, at the course's index.
        int best = PlayerPrefsX.GetIntArray("BestTime")[2];
        Assert.InRange(best, 500, 1500);
        Assert.True(PlayerPrefsX.GetBoolArray("WinLose")[2]);
        int[] digits = TimeUtility.MakeTimeScore(best);
        Assert.Contains("Result/Win [win]\nGameGoalCanvas(Clone)/CenterArea/Result/Record [record]\n", screen);
        // CourseTime shows digits 1 to 3 of MakeTimeScore. Digit 0 is not checked here.
        Assert.Contains("CourseTime/Time1 [num" + digits[1] + "]\nGameGoalCanvas(Clone)/CenterArea/Result/CourseTime/Time2 [num" + digits[2] + "]\nGameGoalCanvas(Clone)/CenterArea/Result/CourseTime/Time3 [num" + digits[3] + "]", screen);
        Assert.Contains("RetryCanvas(Clone)\n", screen);

        screen = phone.Do("tap RetryHooks.Menu", "wait 1", "tap CourseHooks.SelectCourse 2", "screen");
        Assert.Contains("Crown [crown]\n", screen);
        Assert.Contains("Best/Time1 [num" + digits[1] + "]\nGameModeCanvas(Clone)/Center/Best/Time2 [num" + digits[2] + "]", screen);
        // After a restart Config is read back from the saved file.
        phone.Restart();
        Assert.Equal(best, Config.myBestTime[2]);
        Assert.True(Config.myWinLose[2]);
    }

    [Fact]
    public void AfterAutoModeNoRecordIsSavedAndTheComputerAheadWins()
    {
        var phone = new Phone();
        phone.Race();
        phone.Do("wait 9.5", "tap PlayerHooks.ChangeAutoMode");
        phone.DriveTo("Player", 2 * Lap - 1);
        string screen = phone.Do("wait 2.2", "screen");
        Assert.Contains("Result/Lose [lose]\n", screen);
        Assert.DoesNotContain("Record", screen);
        // Nothing is saved after auto mode, so course 1 keeps the value of a fresh save.
        Assert.Equal(3601, PlayerPrefsX.GetIntArray("BestTime")[1]);
        Assert.False(PlayerPrefsX.GetBoolArray("WinLose")[1]);
    }

    [Fact]
    public void NoGroundForOverTwoSecondsEndsTheRaceWithTheCrashTrainAndItsCamera()
    {
        var phone = new Phone();
        phone.Race();
        // Off the ground for 1.5 s is not yet game over. By 2.5 s it is.
        phone.Do("wait 9.5", "push -30 0 0", "wait 1.5");
        Assert.DoesNotContain("GameOverCanvas", phone.Screen());
        string screen = phone.Do("wait 1", "screen");
        // The crash train replaces the Player, and the crash camera follows it within 10.5 in x at
        // the same z.
        Assert.Contains("GameOverCanvas(Clone)\nRetryCanvas(Clone)\ncameras: CameraCrash", screen);
        Assert.DoesNotContain("PlayerCanvas", screen);
        Assert.DoesNotContain("LapTimerCanvas", screen);
        Assert.Null(GameObject.FindWithTag("Player"));
        GameObject crash = GameObject.Find("TrainCarCrash(Clone)");
        Assert.InRange(crash.transform.position.x, -70, -4);
        Vector3 camera = GameObject.Find("CameraCrash").transform.position;
        Assert.InRange(camera.x - crash.transform.position.x, -10.5f, 10.5f);
        Assert.InRange(camera.z - crash.transform.position.z, -0.1f, 0.1f);
    }

    [Fact]
    public void ACrashAtOneHundredOrMoreEndsTheRaceAndASlowerOneDoesNot()
    {
        var phone = new Phone();
        phone.Race();
        phone.Do("wait 9.5", "push 60 0 0", "wait 0.3");
        Assert.False(Config.isGameOver);
        Assert.DoesNotContain("GameOverCanvas", phone.Screen());
        // Retry skips the opening, so the race restarts after 6.5 s instead of 9.5. The stronger
        // push then ends it within 0.1 s.
        phone.Do("tap PlayerHooks.ShowRetryMenu", "wait 0.1", "tap RetryHooks.Retry", "wait 6.5", "push 120 0 0", "wait 0.1");
        Assert.True(Config.isGameOver);
        Assert.Contains("GameOverCanvas(Clone)\n", phone.Screen());
    }

    [Fact]
    public void NoGameOverInALockZoneNorAfterTheGoal()
    {
        var phone = new Phone();
        phone.Race();
        phone.Do("wait 12", "tap PlayerHooks.Accelerator");
        phone.DriveTo("Player", Lap * 0.7f + 4);
        // Past 70% of the lap plus 4 the player is in a lock zone, so sideways pushes neither move
        // it nor end the race.
        Assert.True(Config.isSkipCheckGameOver);
        phone.Do("push -30 0 0", "wait 3");
        Assert.Equal(-2, Body("Player").position.x, 2);
        Assert.False(Config.isGameOver);
        phone.DriveTo("Player", 2 * Lap);
        // After the goal a push does move the train off, yet no game over follows.
        phone.Do("push -30 0 0", "wait 3");
        Assert.True(Body("Player").position.x < -10);
        string screen = phone.Screen();
        Assert.DoesNotContain("GameOverCanvas", screen);
        Assert.Contains("GameGoalCanvas(Clone)", screen);
    }

    [Fact]
    public void RetryRestartsWithoutTheOpeningAndMenuGoesBackBothClosingTheBanner()
    {
        var phone = new Phone();
        phone.Race();
        string screen = phone.Do("wait 9.5", "tap PlayerHooks.ShowRetryMenu", "wait 0.1", "screen");
        Assert.Contains("RetryCanvas(Clone)\n", screen);
        Assert.DoesNotContain("PlayerCanvas", screen);
        Assert.DoesNotContain("LapTimerCanvas", screen);
        // Retry destroys the race objects, which the console reports.
        Assert.Contains(": destroyed", phone.Do("tap RetryHooks.Retry"));
        screen = phone.Do("wait 0.1", "screen");
        Assert.Contains("StartCountDownCanvas(Clone)/Wait", screen);
        Assert.Contains("cameras: TrainCar(Clone)/Carobj1/CameraRail", screen);
        Assert.DoesNotContain("CameraOpening", screen);
        phone.Do("wait 6.2");
        // 6.2 s after Retry the body is no longer kinematic, so the train is free to move.
        Assert.False(Body("Player").GetComponent<Rigidbody>().isKinematic);
        Assert.Contains(": destroyed", phone.Do("tap PlayerHooks.ShowRetryMenu", "wait 0.1", "tap RetryHooks.Menu"));
        Assert.Contains("CourseCanvas(Clone)\n", phone.Do("wait 0.1", "screen"));
    }

    [Fact]
    public void TheBannerShowsInTheRaceAndClosesWhenLeavingIt()
    {
        var phone = new Phone();
        Assert.DoesNotContain("ad:", phone.Screen());
        phone.Race();
        // The banner is shown only in the race scene.
        Assert.Contains("ad: banner race-banner at Bottom (320x50)\n", phone.Screen());
        phone.Do("wait 9.5", "tap PlayerHooks.ShowRetryMenu", "wait 0.1", "tap RetryHooks.Menu", "wait 0.1");
        Assert.DoesNotContain("ad:", phone.Screen());
    }
}
