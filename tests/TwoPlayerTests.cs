/*
 * Covers the VR ride and the two-phone Bluetooth races. TwoPlayer starts a race as host or client
 * and returns what was printed. The "peer" command then brings the other phone in, after which the
 * camera moves to this phone's car. Each phone drives only its own car, HostCar on rail 1 and
 * ClientCar on rail 2, while the other car stays at z 0.
 */
using UnityEngine;
using UnityEngine.Networking;
using Xunit;
using static Host.CourseScenes;

public class TwoPlayerTests
{
    /// <summary>
    /// GameObject.Find returns null when nothing has the name, so a missing car fails here with a
    /// NullReferenceException.
    /// </summary>
    private static Transform Car(string name)
    {
        return GameObject.Find(name).transform;
    }

    [Fact]
    public void VrRideRunsOnComPowerWithTheVrHudAndItsTouchGoesBackToTheMenu()
    {
        var phone = new Phone();
        phone.Race(2, "SelectVR");
        Assert.Contains("cameras: TrainCar(Clone)/Carobj1/Vr (0.0, 0.0, 0.0)\n", phone.Do("wait 3.5", "screen"));
        string screen = phone.Do("wait 6", "screen");
        Assert.Contains("PlayerCanvas(Clone)/Vr [vr_touch]\nPlayerCanvas(Clone)/TopCenterArea\nPlayerCanvas(Clone)/TopCenterArea/MeterGoal\n", screen);
        foreach (string hidden in new[] { "LeftControl", "RightControl", "RightArea", "LeftArea", "TopGraBg", "LapTimerCanvas", "[meter_blank]" })
        {
            Assert.DoesNotContain(hidden, screen);
        }
        Assert.Equal("see-through", Phone.Body("Player").GetComponent<Renderer>().materials[0].name);
        // In VR the pedal buttons are hidden, so the tap is refused, yet the train still reaches
        // the 78–102 band seen under ComPower in auto mode.
        Assert.Equal("No button PlayerHooks.Accelerator is shown.\n", phone.Do("tap PlayerHooks.Accelerator"));
        // Two laps plus 10 pass without lapCount[1] rising or the goal canvas showing.
        phone.DriveTo("Player", 2 * Lap + 10);
        Assert.InRange(Phone.Speed("Player"), 78, 102);
        Assert.Equal(0, Config.lapCount[1]);
        Assert.DoesNotContain("GameGoalCanvas", phone.Screen());

        Assert.Contains(": destroyed", phone.Do("tap PlayerHooks.MoveMenu"));
        Assert.Contains("CourseCanvas(Clone)\n", phone.Do("wait 0.1", "screen"));
    }

    [Fact]
    public void BluetoothMenuShowsTheLabelsSetsTheOnlineSceneAndKeepsTheHelper()
    {
        var phone = new Phone("ja_JP.UTF-8");
        phone.Do("tap TopHooks.SelectMenu 1", "wait 1", "tap CourseHooks.SelectNextPage", "wait 1", "tap CourseHooks.SelectCourse 4", "tap GameModeHooks.SelectMultiPeer", "wait 0.1");
        string screen = phone.Screen();
        Assert.Contains("Panel/Host/Text \"主催者になる\"\n", screen);
        Assert.Contains("Panel/Clint/Text \"参加する\"\n", screen);
        Assert.Equal("CourseD2", NetworkManager.singleton.onlineScene);
        AndroidBluetooth helper = AndroidBluetooth.singleton;
        Assert.Same(GameObject.Find("BluetoothOfAndroid").GetComponent<AndroidBluetooth>(), helper);
        phone.Do("tap BackMenuHooks.Back", "wait 0.1");
        // Unity's overloaded != treats a destroyed object as null, so this shows Back leaves the
        // Bluetooth helper alive, unlike DisConnection below.
        Assert.True(helper != null);
    }

    [Fact]
    public void TheHostRacesOnHostCarOnceTheOtherPhoneConnects()
    {
        var phone = new Phone();
        Assert.Contains("Bluetooth: listening", phone.TwoPlayer(1, "SelectHost"));
        Assert.Equal(1, Config.railNumOfBluetooth);
        // Until the other phone connects, the host stays on the opening camera with HostCar held
        // kinematic.
        Assert.Contains("cameras: CameraOpening", phone.Do("wait 5", "screen"));
        Assert.True(Car("HostCar").GetComponent<Rigidbody>().isKinematic);
        Assert.Contains("connected", phone.Do("peer"));
        // 3.2 s after connecting the host's rail camera takes over. The race starts 6.5 s later,
        // with DisConnection in place of the camera button.
        Assert.Contains("cameras: HostCar/CameraRail (0.0, 0.0, 0.0)\n", phone.Do("wait 3.2", "screen"));
        string screen = phone.Do("wait 6.5", "screen");
        Assert.Contains("LapTimerCanvas(Clone)\n", screen);
        Assert.Contains("RightArea/DisConnection\n", screen);
        Assert.DoesNotContain("RightArea/Camera", screen);
        Assert.False(Car("ClientCar").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Car("HostCar").FindChild("AudioListener").gameObject.activeSelf);
        phone.Do("tap PlayerHooks.Accelerator", "wait 2");
        Assert.True(Car("HostCar").position.z > 20);
        // Only this phone's car moves: HostCar passes z 20 in 2 s while ClientCar stays at z 0 to
        // one decimal.
        Assert.Equal(0, Car("ClientCar").position.z, 1);
    }

    [Fact]
    public void AClientRacesOnClientCarAndPaintsItsMeterBlue()
    {
        var phone = new Phone();
        Assert.Contains("Bluetooth: looking for a host", phone.TwoPlayer(1, "SelectJoinHost"));
        Assert.Equal(2, Config.railNumOfBluetooth);
        string screen = phone.Do("peer", "wait 10", "screen");
        Assert.Contains("cameras: ClientCar/CameraRail", screen);
        Assert.False(Car("HostCar").GetComponent<Rigidbody>().isKinematic);
        Assert.DoesNotContain("DisConnection", screen);
        phone.Do("tap PlayerHooks.Accelerator", "wait 2");
        Assert.True(Car("ClientCar").position.z > 20);
        Assert.Equal(0, Car("HostCar").position.z, 1);
        Assert.Contains("MeterBlue0/Meter1 [meter_blue]\n", phone.Screen());
    }

    [Fact]
    public void LapsAndTheGoalGoByThisPhonesRailAndADerailPutsTheCarBackAtItsLastCheckpoint()
    {
        var phone = new Phone();
        phone.TwoPlayer(1, "SelectHost");
        phone.Do("peer", "wait 9.5", "tap PlayerHooks.Accelerator");
        // RunUntil advances until the car is 10 past 30 % of a lap; Config.v then holds a
        // checkpoint within 4 of that 30 % mark.
        phone.RunUntil(() => Car("HostCar").position.z > Lap * 0.3f + 10);
        Vector3 checkpoint = Config.v;
        Assert.InRange(checkpoint.z, Lap * 0.3f - 4, Lap * 0.3f + 4);
        // A sideways push of -30 derails the car. 2.3 s later it is held kinematic, and 0.5 s
        // after that it is back at the checkpoint and free again.
        phone.Do("push -30 0 0", "wait 2.3");
        Assert.True(Car("HostCar").GetComponent<Rigidbody>().isKinematic);
        phone.Do("wait 0.5");
        Assert.Equal(checkpoint.ToString(), Car("HostCar").position.ToString());
        Assert.False(Car("HostCar").GetComponent<Rigidbody>().isKinematic);
        phone.Do("tap PlayerHooks.Accelerator");
        phone.RunUntil(() => Car("HostCar").position.z > 2 * Lap);
        // Crossing two laps sets lapCount[1] to 2 for this host on rail 1, and 2.2 s later the
        // goal shows a win.
        Assert.Equal(2, Config.lapCount[1]);
        Assert.Contains("GameGoalCanvas(Clone)/CenterArea/Result/Win [win]\n", phone.Do("wait 2.2", "screen"));
    }

    [Fact]
    public void DisconnectGoesBackToTheBluetoothMenu()
    {
        var phone = new Phone();
        phone.TwoPlayer(3, "SelectHost");
        AndroidBluetooth helper = AndroidBluetooth.singleton;
        phone.Do("peer", "wait 9.5");
        // Two-player races offer no retry button.
        Assert.Equal("No button PlayerHooks.ShowRetryMenu is shown.\n", phone.Do("tap PlayerHooks.ShowRetryMenu"));
        string printed = phone.Do("tap PlayerHooks.DisConnection");
        Assert.Contains(": destroyed", printed);
        Assert.Contains("Bluetooth: stopped", printed);
        Assert.False(Config.isReady);
        Assert.Contains("MultiPeerMenuCanvas(Clone)\n", phone.Do("wait 0.1", "screen"));
        // The disconnect destroys the helper, so the overloaded == now reports null.
        Assert.True(helper == null);
        Assert.Equal("Nothing is waiting for the other phone.\n", phone.Do("peer"));
    }
}
