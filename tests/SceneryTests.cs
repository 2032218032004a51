/*
 * Checks the moving scenery: the title camera's turn, the opening camera's flight and aim, and the
 * background car NpcCar1. It also checks the relay camera's aim and the radar's height digits and
 * angles. One Phone runs through all of it, so each step continues on the clock of the one before.
 */
using UnityEngine;
using Xunit;
using static Phone;

public class SceneryTests
{
    [Fact]
    public void TheCamerasTheBackgroundCarsAndTheRadarMove()
    {
        var phone = new Phone();
        Transform title = GameObject.Find("TitleCamera").transform;
        float turned = title.eulerAngles.y;
        phone.Do("wait 1");
        // The title camera turns 10 degrees in one second, checked to one decimal.
        Assert.Equal(turned + 10, title.eulerAngles.y, 1);

        phone.Race();
        Transform opening = GameObject.FindWithTag("CameraOpening").transform;
        Vector3 next = GameObject.Find("OpeningPoint1").transform.position;
        float away = (next - opening.position).magnitude;
        Transform car = GameObject.Find("NpcCar1").transform;
        phone.Do("wait 1");
        Assert.Equal(20, car.position.z, 0);
        Assert.True((next - opening.position).magnitude < away - 5);
        // A dot product above 0.99 keeps the camera's forward within about 8 degrees of the
        // direction to StartPositionL.
        Assert.True(Vector3.Dot(opening.forward, (GameObject.Find("StartPositionL").transform.position - opening.position).normalized) > 0.99f);

        // Three camera taps go from rail to seat, to the tilted seat, then to the relay view.
        phone.Do("wait 8.5", "tap PlayerHooks.ChangeCamer", "tap PlayerHooks.ChangeCamer", "tap PlayerHooks.ChangeCamer", "wait 0.5");
        Camera relay = System.Array.Find(GameObject.Find("RelayCameraController").GetComponent<RelayCamera>().cam, c => c.gameObject.activeSelf);
        Assert.True(Vector3.Dot(relay.transform.forward, (Body("Player").position - relay.transform.position).normalized) > 0.99f);

        Transform body = Body("Player");
        body.position = body.position + new Vector3(0, 123, 0);
        body.rotation = Quaternion.Euler(0, 30, 5);
        string screen = phone.Do("wait 0.02", "screen");
        // Num1, Num2 and Num3 hold 3, 2 and 1, the digits of the 123 added, ones digit first.
        Assert.Contains("RaderHeight/Num1 [num3]\nRaderCanvas/RaderHeight/Num2 [num2]\nRaderCanvas/RaderHeight/Num3 [num1]\n", screen);
        Assert.Equal(5, GameObject.Find("RaderCar").GetComponent<RectTransform>().eulerAngles.z, 1);
        // The radar car follows the body's z angle of 5 and the second target its y angle of 30.
        Assert.Equal(30, GameObject.Find("RaderTarget2").GetComponent<RectTransform>().eulerAngles.z, 1);
        body.position = new Vector3(body.position.x, -5, body.position.z);
        Assert.Contains("RaderHeight/Minus [minus]\n", phone.Do("wait 0.02", "screen"));

        phone.Do("wait 6");
        Assert.InRange(car.position.z, 0, 40);
        Assert.InRange(car.position.x, 11, 16);
    }
}
