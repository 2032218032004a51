/*
 * Drives whole races through Phone. Each test builds a fresh Phone, starts a race, advances the
 * clock with Do("wait …") and reads the "screen" dump. In that dump each shown element appears as
 * its path plus a bracketed sprite or string. The countdown is over about 9.4 s after Race, so
 * tests that drive wait 9.5 before tapping the accelerator. Body and Speed come from Phone through
 * the static using.
 */
using UnityEngine;
using Xunit;

using static Phone;

public class RaceTests
{
    [Fact]
    public void RaceStartsWithTheOpeningTheWaitAndTheCountdown()
    {
        var phone = new Phone();
        phone.Race(3);
        // Positions are compared as ToString text, so they match to the one decimal shown, e.g.
        // (-2.0, 0.0, 0.0).
        Assert.Equal(new Vector3(-2, 0, 0).ToString(), GameObject.FindWithTag("Player").transform.position.ToString());
        Assert.Equal(new Vector3(2, 0, 0).ToString(), GameObject.FindWithTag("PlayerCom").transform.position.ToString());
        // Clock so far: at 2.9 s the opening camera still runs. At 3.9 s the rail camera and the
        // Wait sign show with no digit. The digits 3, 2, 1 and go follow at 5.4, 6.4, 7.4 and 8.4
        // s.
        Assert.Contains("cameras: CameraOpening", phone.Do("wait 2.9", "screen"));
        string screen = phone.Do("wait 1", "screen");
        Assert.Contains("cameras: TrainCar(Clone)/Carobj1/CameraRail", screen);
        Assert.Contains("StartCountDownCanvas(Clone)/Wait [wait_en]\n", screen);
        Assert.DoesNotContain("CountNum", screen);
        screen = phone.Do("wait 1.5", "screen");
        Assert.Contains("StartCountDownCanvas(Clone)/CountNum3 [count3]\nPlayerCanvas(Clone)\n", screen);
        Assert.DoesNotContain("Wait", screen);
        Assert.Contains("CountNum2 [count2]\n", phone.Do("wait 1", "screen"));
        Assert.Contains("CountNum1 [count1]\n", phone.Do("wait 1", "screen"));
        screen = phone.Do("wait 1", "screen");
        Assert.Contains("CountNum0 [go]\n", screen);
        Assert.DoesNotContain("LapTimerCanvas", screen);
        // Even at go the car stays kinematic and the lap timer hidden; both change by 9.4 s, when
        // the countdown canvas is gone.
        Assert.True(Body("Player").GetComponent<Rigidbody>().isKinematic);
        screen = phone.Do("wait 1", "screen");
        Assert.DoesNotContain("StartCountDownCanvas", screen);
        Assert.Contains("LapTimerCanvas(Clone)/TimeArea/Time1", screen);
        Assert.Contains("PlayerCanvas(Clone)/LapArea/LapCount [lap0]\n", screen);
        Assert.False(Body("Player").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Body("PlayerCom").GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void PedalsDriveTheTrainAndTheTimerShowsTimeAndSpeed()
    {
        var phone = new Phone();
        phone.Race();
        phone.Do("wait 9.5");
        Assert.Contains("LeftControl [accel1]", phone.Do("tap PlayerHooks.Accelerator", "screen"));
        string screen = phone.Do("wait 2", "screen");
        float speed = Speed("Player");
        Assert.InRange(speed, 80, 120);
        Assert.Contains("LapTimerCanvas(Clone)/TimeArea/Time1 [num", screen);
        Assert.Contains("TimeArea/Time3 [num2]\n", screen);
        // The tens digit comes from the integer part. Speed 97.3 gives 97, then 97 / 10 = 9 and 9
        // % 10 = 9, so the text must hold "[num9]".
        Assert.Contains("SpeedArea/10keta [num" + (int)speed / 10 % 10 + "]\n", screen);
        // Engine pitch follows speed / 7 * 0.1, checked to one decimal: a speed of 98 gives 1.4.
        Assert.Equal(speed / 7 * 0.1f, Body("Player").FindChild("EngineSound").GetComponent<AudioSource>().pitch, 1);

        screen = phone.Do("tap PlayerHooks.AcceleratorUp", "tap PlayerHooks.HitTheBrakes", "screen");
        Assert.Contains("LeftControl [accel0]\nPlayerCanvas(Clone)/RightControl [brake1]", screen);
        phone.Do("wait 1");
        // One second of braking must shed at least 50 and leave more than 20, e.g. from 98 down to
        // somewhere in 20–48. Four more seconds leave the train slow but still rolling forward.
        Assert.InRange(Speed("Player"), 20, speed - 50);
        phone.Do("wait 4");
        Assert.InRange(Speed("Player"), 1, 20);
        Assert.True(Body("Player").GetComponent<Rigidbody>().velocity.z > 0);
        Assert.Contains("RightControl [brake0]", phone.Do("tap PlayerHooks.HitTheBrakesUp", "screen"));
    }

    [Fact]
    public void AutoModeHandsTheTrainToComPowerThatHoldsTheZonesBandLikeTheComputer()
    {
        var phone = new Phone();
        phone.Race();
        phone.Do("wait 9.5");
        Assert.Contains("RightArea/Auto [auto1]", phone.Do("tap PlayerHooks.ChangeAutoMode", "screen"));
        // Auto mode swaps which of the two components on the Power child is enabled, and a second
        // tap at the end swaps them back.
        Transform power = Body("Player").FindChild("Power");
        Assert.True(power.GetComponent<ComPower>().enabled);
        Assert.False(power.GetComponent<Power>().enabled);
        phone.Do("tap PlayerHooks.Accelerator");
        phone.DriveTo("Player", 100);
        // DriveTo's second argument is a z position. Near z 100 both the player under ComPower and
        // the computer car stay within 12 of 90, and near z 160 within 12 of 130.
        Assert.InRange(Speed("Player"), 78, 102);
        Assert.InRange(Speed("PlayerCom"), 78, 102);
        phone.DriveTo("Player", 160);
        phone.DriveTo("PlayerCom", 160);
        Assert.Equal(7, power.GetComponent<ComPower>().Modes);
        Assert.InRange(Speed("Player"), 118, 142);
        Assert.InRange(Speed("PlayerCom"), 118, 142);

        Assert.Contains("RightArea/Auto [auto0]", phone.Do("tap PlayerHooks.ChangeAutoMode", "screen"));
        Assert.False(power.GetComponent<ComPower>().enabled);
        Assert.True(power.GetComponent<Power>().enabled);
    }

    [Fact]
    public void CameraButtonCyclesRailDriverGyroAndRelay()
    {
        var phone = new Phone();
        phone.Race();
        phone.Do("wait 9.5", "tap PlayerHooks.Accelerator");
        string screen = phone.Do("tap PlayerHooks.ChangeCamer", "wait 0.1", "screen");
        Assert.Contains("cameras: TrainCar(Clone)/Carobj1/CameraSeat (0.0, 0.0, 0.0)\n", screen);
        Assert.DoesNotContain("LapTimerCanvas", screen);
        Assert.DoesNotContain("TopGraBg", screen);
        Assert.Contains("TopCenterArea/MeterGoal\n", screen);
        Assert.Contains("Carobj1/Meter/LapArea/LapCount [red0]\n", screen);
        Assert.Contains("Carobj1/Meter/TimeArea/Time3 [num0]\n", screen);
        Assert.Contains("Carobj1/Meter/SpeedArea/1keta [num", screen);
        Material[] body = Body("Player").GetComponent<Renderer>().materials;
        Material[] roof = Body("Player").FindChild("Carobj4").GetComponent<Renderer>().materials;
        // Only the first five body materials are compared; in the seat view slots 0, 1 and 4 are
        // see-through.
        Assert.Equal("see-through,see-through,body2,body3,see-through", string.Join(",", System.Array.ConvertAll(body, m => m.name), 0, 5));
        Assert.Equal("see-through,roof1,see-through", string.Join(",", System.Array.ConvertAll(roof, m => m.name)));

        // The second tap keeps CameraSeat but lets the tilt set its rotation, and the body's first
        // material is no longer see-through.
        screen = phone.Do("tap PlayerHooks.ChangeCamer", "tilt 10 20 0", "wait 0.1", "screen");
        Assert.Contains("cameras: TrainCar(Clone)/Carobj1/CameraSeat (10.0, 20.0, 0.0)\n", screen);
        Assert.Equal("body0", Body("Player").GetComponent<Renderer>().materials[0].name);

        screen = phone.Do("tap PlayerHooks.ChangeCamer", "wait 0.1", "screen");
        Assert.Contains("LapTimerCanvas(Clone)\n", screen);
        Assert.Contains("TopCenterArea/MeterGoal [meter_goal]\n", screen);
        // The first 40 characters of the relay camera line are kept. After a quarter lap that
        // exact text must be gone from the screen.
        string relay = screen.Substring(screen.IndexOf("cameras: RelayCameraController/RelayCam"), 40);
        Assert.DoesNotContain("CameraSeat", screen);
        phone.DriveTo("Player", Body("Player").position.z + Host.CourseScenes.Lap / 4);
        screen = phone.Screen();
        Assert.Contains("cameras: RelayCameraController/RelayCam", screen);
        Assert.DoesNotContain(relay, screen);

        // A fourth tap closes the cycle on the rail camera.
        screen = phone.Do("tap PlayerHooks.ChangeCamer", "wait 0.1", "screen");
        Assert.Contains("cameras: TrainCar(Clone)/Carobj1/CameraRail (0.0, 0.0, 0.0)\n", screen);
        Assert.DoesNotContain("RelayCam", screen);
    }
}
