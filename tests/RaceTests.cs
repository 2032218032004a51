using UnityEngine;
using Xunit;

public class RaceTests
{
    private static Transform Body(string tag)
    {
        return GameObject.FindWithTag(tag).transform.FindChild("Carobj1");
    }

    private static float Speed(string tag)
    {
        return Body(tag).FindChild("Power").GetComponent<Power>().GetSpeed();
    }

    [Fact]
    public void RaceStartsWithTheOpeningTheWaitAndTheCountdown()
    {
        var phone = new Phone();
        phone.Race(3);
        Assert.Equal(new Vector3(-2, 0, 0).ToString(), GameObject.FindWithTag("Player").transform.position.ToString());
        Assert.Equal(new Vector3(2, 0, 0).ToString(), GameObject.FindWithTag("PlayerCom").transform.position.ToString());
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
        Assert.Contains("SpeedArea/10keta [num" + (int)speed / 10 % 10 + "]\n", screen);
        Assert.Equal(speed / 7 * 0.1f, Body("Player").FindChild("EngineSound").GetComponent<AudioSource>().pitch, 1);

        screen = phone.Do("tap PlayerHooks.AcceleratorUp", "tap PlayerHooks.HitTheBrakes", "screen");
        Assert.Contains("LeftControl [accel0]\nPlayerCanvas(Clone)/RightControl [brake1]", screen);
        phone.Do("wait 1");
        Assert.InRange(Speed("Player"), 20, speed - 50);
        phone.Do("wait 4");
        Assert.InRange(Speed("Player"), 1, 20);
        Assert.True(Body("Player").GetComponent<Rigidbody>().velocity.z > 0);
        Assert.Contains("RightControl [brake0]", phone.Do("tap PlayerHooks.HitTheBrakesUp", "screen"));
    }
}
