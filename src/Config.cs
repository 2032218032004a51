/*
 * Keeps game-wide state in static fields that scripts read and write directly: force values,
 * game-flow flags, paired show/hide flags for UI pieces, the multiplayer rail number, the selected
 * course and its result, and tables of per-course values. The code shown here holds data only,
 * with no methods. The per-course arrays are parallel, each with 13 entries, and entry i in every
 * array belongs to the same course; for example, index 6 is "Lv1-All" at level 1. Adding or
 * reordering a course means changing every one of these arrays at the same position.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class Config : MonoBehaviour {

	/// <summary>
	/// Static floats start at 0 until some script assigns them. Pressure reads power_y and
	/// multiplies it by 10 for its downward push.
	/// </summary>
	public static float power_z;
	public static float power_y;
    /// <summary>
    /// ComPower uses this as the size of its forward and reverse push.
    /// </summary>
    public static float powerCom_z;
    /// <summary>
    /// Game-flow flags all start false, the C# default for static bools.
    /// </summary>
    public static bool isGamePlay;
    public static bool isGameOver;
    public static bool isReady;
    public static bool isGameCenterUpdate;
    public static bool isAutoMode;
    public static bool isShowOpening;
    public static bool isStageStartCamera;
    public static bool isAdvantageStart;

    //for hard
    public static bool isAccelerator;
    /// <summary>
    /// Input-state flags, with isAccelerator above and isHitTheBrakes here, sit under the existing
    /// "for hard" note.
    /// </summary>
    public static bool isHitTheBrakes;
    public static bool isAutoPlay;
    public static bool isClientExit;

    /// <summary>
    /// The isShow and isHide flags come in pairs, one pair for each UI piece: start countdown,
    /// player, lap time, game over, retry menu and goal.
    /// </summary>
    public static bool isShowStartCountDown;
    public static bool isShowGamePlayer;
    public static bool isShowGameLapTime;
    public static bool isShowGameOver;
    public static bool isShowRetryMenu;
    public static bool isShowGoal;
    public static bool isHideStartCountDown;
    public static bool isHideGamePlayer;
    public static bool isHideGameLapTime;
    public static bool isHideGameOver;
    public static bool isHideRetryMenu;
    public static bool isHideGoal;

    /// <summary>
    /// When this is true, ImpactTrain returns before its speed test, so collisions never trigger
    /// game over.
    /// </summary>
    public static bool isSkipCheckGameOver;

    public static bool isReStartL;
    public static bool isReStartR;
    /// <summary>
    /// ShowRader treats the value 1 as the host car and any other value as the client car.
    /// </summary>
    public static int railNumOfBluetooth;

	/// <summary>
	/// Course numbers start at 0, the static default.
	/// </summary>
	public static int courseNo;
    public static int courseNoOfOpponent;
    public static int winLose;
    public static Vector3 v;
    public static float r_x;
    public static float r_y;
    public static float r_z;

    /// <summary>
    /// Rail is pinned to 0, so Driver, Jyro and Relay follow as 1, 2 and 3. RelayCamera switches
    /// cameras during play only when cameraId is Relay.
    /// </summary>
    public enum cameraType
    {
        Rail = 0,
        Driver,
        Jyro,
        Relay
    }

    /// <summary>
    /// None is 0. ShowRader, RelayCamera and TsuibiTopCam each branch on One, Multi or VR.
    /// </summary>
    public enum gameMode
    {
        None,
        One,
        Multi,
        VR
    }

    /// <summary>
    /// Power chooses its force pair from the static trainId below. VarancePower uses its own
    /// inspector field of this type instead.
    /// </summary>
    public enum trainType
    {
        Dl,
        Car
    }

	/// <summary>
	/// Defaults before any scene changes them: Rail camera, single-player mode and the Car type.
	/// </summary>
	public static cameraType cameraId = cameraType.Rail;
    public static gameMode gameId = gameMode.One;
    public static trainType trainId = trainType.Car;


    /// <summary>
    /// TextFadeIn compares StartGame.sceneId against Menu to decide whether to show the course
    /// labels.
    /// </summary>
    public enum sceneType
    {
        Top,
        Menu,
        Credit,
        Bluetooth,
        Game
    }

    // ラップ 0:周回なし, 1:１ラップ, 2:３ラップ
    public static int[] lapCount = new int[] { 0, 1, 3 };

    // 難易度
    public static int[] courseLev = new int[] { 1,1,1,1,1,1,1,2,2,2,2,3,3 };

    // コースの名前
    public static string[] courseName = new string[] { "Lv1-1",
                                                        "Lv1-2",
                                                        "Lv1-3",
                                                        "Lv1-4",
                                                        "Lv1-5",
                                                        "Lv1-6",
                                                        "Lv1-All",
                                                        "Lv2-1",
                                                        "Lv2-2",
                                                        "Lv2-3",
                                                        "Lv2-All",
                                                        "Lv3-1",
                                                        "Lv3-All" };

    // コース説明
    public static string[] courseText = new string[] { "Hill",
                                                      "Den",
                                                      "Lake",
                                                      "Forest",
                                                      "Steppe",
                                                      "Rice",
                                                      "Lv1 All",
                                                      "Den2",
                                                      "Lake2",
                                                      "Forest2",
                                                       "Lv2 All",
                                                      "Den3",
                                                      "Lv3 All" };

    /// <summary>
    /// These are per-course floats in course order. Every entry here is larger than the matching
    /// entry in startOffsetPos2.
    /// </summary>
    public static float[] startOffsetPos1 = new float[] {  8.3f,
                                                          13.0f,
                                                       11.3f,
                                                         10.3f,
                                                        14.0f,
                                                                          7.0f,
                                                                        11.3f,
                                                                        14.0f,
                                                                        17.5f,
                                                                        21.5f,
                                                                        10.3f,
                                                                        21.5f,
                                                                        11.3f   };
    /// <summary>
    /// Parallel to startOffsetPos1 and smaller at every index, for example 4.3 against 8.3 for the
    /// first course.
    /// </summary>
    public static float[] startOffsetPos2 = new float[] {  4.3f,
                                                          9.0f,
                                                       7.3f,
                                                         6.3f,
                                                        10.0f,
                                                                          4.5f,
                                                                        7.6f,
                                                                        10.0f,
                                                                        14.0f,
                                                                        18.0f,
                                                                        6.3f,
                                                                        17.5f,
                                                                        7.6f   };

    // Max360.0の場合有り得ない値になる
    public static int[] myBestTime = new int[] { 3601,
                                                      3601,
                                                      3601,
                                                      3601,
                                                      3601,
                                                      3601,
                                                      3601,
                                                       3601,
                                                       3601,
                                                       3601,
                                                       3601,
                                                       3601,
                                                       3601};

    /// <summary>
    /// Each course starts with false.
    /// </summary>
    public static bool[] myWinLose = new bool[] { false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                       false,
                                                       false,
                                                       false,
                                                       false,
                                                       false,
                                                       false};

    /// <summary>
    /// This matches cameraFarAnd except at indices 6, 10 and 12, the "All" courses, where 156 is
    /// added. For example, 102 + 156 = 258 here against 102 on the other table.
    /// </summary>
    public static int[] cameraFarIos = new int[] {300,
                                          540,
                                          384,
                                          360,
                                          480,
                                          250,
                                          102+156,
                                          480,
                                          576,
                                          800,
                                          209+156,
                                          720,
                                          196+156};

    public static int[] cameraFarAnd = new int[] {300,
                                          540,
                                          384,
                                          360,
                                          480,
                                          250,
                                          102,
                                          480,
                                          576,
                                          800,
                                          209,
                                          720,
                                          196};

    /// <summary>
    /// Three labels are listed in order.
    /// </summary>
    public static string[] MultiPeerMenu = new string[]{ "Matching",
                                                         "Connect",
                                                         "Result" };
}
