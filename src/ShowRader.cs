/*
 * Draws a radar HUD. Start finds the player car according to the game mode, records its rounded
 * starting height as a baseline, and caches the digit images Num1 to Num3 into slots 1 to 3. Each
 * frame it turns RaderCar to the car's z angle and RaderTarget2 to its y angle. It then shows the
 * height change from the baseline as three digit textures, with a Minus marker for negative
 * values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowRader : MonoBehaviour
{
    public Texture2D[] num;
    private GameObject  playerObj;
    private RawImage[] _height = new RawImage[4];
    private int[] heightScore;
    public GameObject RaderCar;
    public GameObject RaderTarget2;
    public GameObject RaderHeight;
    private float _defPosY;

    void Start() {
        if (Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR) {
            playerObj = GameObject.FindWithTag("Player").transform.FindChild("Carobj1").gameObject;
        } else if (Config.gameId == Config.gameMode.Multi) {
            if (Config.railNumOfBluetooth == 1) {
                playerObj = GameObject.Find("HostCar").gameObject;
            } else {
                playerObj = GameObject.Find("ClientCar").gameObject;
            }
        }

        // Rounding the baseline means small starting offsets do not show up as height.
        _defPosY = Mathf.RoundToInt(playerObj.transform.position.y);

        for (int i=1; i<=3; i++) {
            _height[i] = transform.FindChild("RaderHeight/Num" + i).GetComponent<RawImage>();
        }
    }
    void Update() {
        RaderCar.GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, playerObj.transform.localEulerAngles.z);
        RaderTarget2.GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, playerObj.transform.localEulerAngles.y);
        ShowHeight();
    }
    private void ShowHeight() {
        // Example: a start height of 12.4 gives a baseline of 12. At y 9.6, RoundToInt(-2.4) = -2,
        // so Minus is shown and the digits are built from 2.
        int stairNum = Mathf.RoundToInt(playerObj.transform.position.y - _defPosY);
        if (stairNum < 0) {
            transform.FindChild("RaderHeight/Minus").gameObject.SetActive(true);
        } else {
            transform.FindChild("RaderHeight/Minus").gameObject.SetActive(false);
        }
        stairNum = Mathf.Abs(stairNum);
        // Entries 1 to 3 of the returned array pick textures from num, so each entry must be a
        // valid index into num.
        heightScore = TimeUtility.MakeSpeed(stairNum);
        for (int i=1; i<=3; i++) {
            _height[i].texture = num[heightScore[i]];
        }
    }
}
