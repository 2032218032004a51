/*
 * Runs the in-race HUD. Show binds the canvas's PlayerHooks callbacks to this object's handlers
 * and then runs SetInit, which caches UI images and car and camera objects according to
 * Config.gameId (VR, Multi or another mode). The button handlers write input state into static
 * Config fields and swap button textures. OnChangeCamera cycles the view Rail → Driver → Jyro →
 * Relay → Rail, switching camera objects, see-through car materials and the progress meter.
 * CheckMeter and UpdateMeter follow each player through checkpoints 1–10 and colour one meter cell
 * per checkpoint for the current lap.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

[System.Serializable]
public class PlayerDetails : UIBase
{
	private PlayControllOfAndroid _playControll = null;
	/// <summary>
	/// Index 0 is the left (accelerator) image and index 1 the right (brake) image; on both,
	/// texture 0 is released and texture 1 is pressed.
	/// </summary>
	private RawImage[] _control = new RawImage[2];

	/// <summary>
	/// Indexed directly by the lap number in UpdateLap, so it needs one entry more than the highest
	/// lap.
	/// </summary>
	public Texture2D[] numLap = null;
	public Texture2D[] controlLeft = null;
	public Texture2D[] controlRight = null;
	/// <summary>
	/// Texture 0 marks manual driving and texture 1 marks auto mode.
	/// </summary>
	public Texture2D[] auto = null;
	private RawImage _auto = null;
	private GameObject _cameraRail = null;
	private GameObject _cameraSeat = null;
	private Gyro _gyro = null;
	/// <summary>
	/// Seat camera angles captured in SetInit; switching to the Driver view restores them, which
	/// undoes any rotation left from the gyro view.
	/// </summary>
	private float _cameraDefAngleX = 0;
	private float _cameraDefAngleY = 0;
	private float _cameraDefAngleZ = 0;
	private GameObject _carBody = null;
	private GameObject _carBodyRoof = null;

	/// <summary>
	/// The last checkpoint reached, indexed by player id; a new checkpoint counts only if it
	/// directly follows this value.
	/// </summary>
	private int[] _currentMeterPointId = new int[3];
	private bool _isUpdateMeter = false;
	/// <summary>
	/// Indexed as [lap row 0 or 1][cell 1..10]; these arrays are built only outside VR mode.
	/// </summary>
	private RawImage[][] _meterRed = new RawImage[2][];
	private RawImage[][] _meterBlue = new RawImage[2][];
	/// <summary>
	/// Texture 0 fills a red (player 1) cell and texture 1 fills a blue cell.
	/// </summary>
	public Texture2D[] meter = null;

	/// <summary>
	/// Body materials: both arrays start as the car's 15 materials, and then slots 0, 1, 4, 9 and
	/// 10 of the second are replaced with toumeiMat.
	/// </summary>
	private Material[] _orgMats = new Material[15];
	private Material[] _toumeiMats = new Material[15];
	/// <summary>
	/// Roof materials: both arrays start as 3 materials, and then slots 0 and 2 of the second are
	/// replaced with toumeiMat.
	/// </summary>
	private Material[] _orgMats2 = new Material[3];
	private Material[] _toumeiMats2 = new Material[3];
	public Material toumeiMat = null;

	public override void Show ()
	{
		// The guard stops a repeat Show from rebinding the hooks and running SetInit again;
		// without a PlayerHooks component, SetInit is never run.
		if (IsActive ()) {
			return;
		}
		base.Show ();
		PlayerHooks hooks = GetCanvas.GetComponent<PlayerHooks> ();
		if (hooks == null) {
			return;
		}
		// Plain assignment replaces any handler bound earlier, so each hook calls only this
		// instance.
		hooks.onAcceleratorHook = OnAccelerator;
		hooks.onAcceleratorUpHook = OnAcceleratorUp;
		hooks.onHitTheBrakesHook = OnHitTheBrakes;
		hooks.onHitTheBrakesUpHook = OnHitTheBrakesUp;
		hooks.onChangeAutoHook = OnChangeAuto;
		hooks.onChangeCameraHook = OnChangeCamera;
		hooks.onShowRetryMenuHook = OnRetryShowMenu;
		hooks.onVrModeTouch = OnMoveMenu;
		hooks.onDisConnectionHook = OnDisConnectionOfAndroid;
		SetInit ();
	}

	public override void Hide ()
	{
		if (!IsActive ()) {
			return;
		}
		base.Hide ();
	}

	public void SetInit ()
	{
		_isUpdateMeter = false;
		// Setting 10 lets checkpoint 1 count as the next one in sequence for players 1 and 2.
		_currentMeterPointId [1] = 10;
		_currentMeterPointId [2] = 10;

		_playControll = GameObject.FindWithTag ("PlayController").GetComponent<PlayControllOfAndroid> ();

		// VR hides the touch controls, the meter and the top background, and caches only the car
		// body and roof; no camera objects are looked up.
		if (Config.gameId == Config.gameMode.VR) {
			GetCanvas.transform.FindChild ("Vr").gameObject.SetActive (true);
			GetCanvas.transform.FindChild ("LeftControl").gameObject.SetActive (false);
			GetCanvas.transform.FindChild ("RightControl").gameObject.SetActive (false);
            GetCanvas.transform.FindChild("RightArea").gameObject.SetActive(false);
            GetCanvas.transform.FindChild("LeftArea").gameObject.SetActive(false);
			ShowMeter (false);
			GetCanvas.transform.FindChild ("TopGraBg").gameObject.SetActive (false);

			_carBody = GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1").gameObject;
			if (Config.trainId == Config.trainType.Car) {
				_carBodyRoof = GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1/Carobj4").gameObject;
			}
		} else {
			// The size is 11 so that indices 1..10 match the child names Meter1..Meter10; index 0
			// stays unused.
			_meterRed [0] = new RawImage[11];
			_meterRed [1] = new RawImage[11];
			_meterBlue [0] = new RawImage[11];
			_meterBlue [1] = new RawImage[11];
			for (int p = 0; p < 2; p++) {
				for (int m = 1; m <= 10; m++) {
					_meterRed [p] [m] = GetCanvas.transform.FindChild ("TopCenterArea/MeterRed" + p + "/Meter" + m).GetComponent<RawImage> ();
					_meterBlue [p] [m] = GetCanvas.transform.FindChild ("TopCenterArea/MeterBlue" + p + "/Meter" + m).GetComponent<RawImage> ();
				}
			}

			_auto = GetCanvas.transform.FindChild ("RightArea/Auto").GetComponent<RawImage> ();
			_control [0] = GetCanvas.transform.FindChild ("LeftControl").GetComponent<RawImage> ();
			_control [1] = GetCanvas.transform.FindChild ("RightControl").GetComponent<RawImage> ();

			// Multiplayer hides Exit, Camera and Auto, and hides DisConnection only when
			// railNumOfBluetooth is 2; no car or camera objects are cached.
			if (Config.gameId == Config.gameMode.Multi) {
				if (Config.railNumOfBluetooth == 2) {
					GetCanvas.transform.FindChild ("RightArea/DisConnection").gameObject.SetActive (false);
				}
				GetCanvas.transform.FindChild ("RightArea/Exit").gameObject.SetActive (false);
				GetCanvas.transform.FindChild ("RightArea/Camera").gameObject.SetActive (false);
				GetCanvas.transform.FindChild ("RightArea/Auto").gameObject.SetActive (false);
			} else {
				GetCanvas.transform.FindChild ("RightArea/DisConnection").gameObject.SetActive (false);
				_carBody = GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1").gameObject;
				_cameraRail = GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1/CameraRail").gameObject;
				_cameraSeat = GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1/CameraSeat").gameObject;
				_gyro = GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1/CameraSeat").GetComponent<Gyro> ();
				// The default angles are read before any camera switch, so they hold the seat
				// camera's starting orientation.
				_cameraDefAngleX = _cameraSeat.transform.localEulerAngles.x;
				_cameraDefAngleY = _cameraSeat.transform.localEulerAngles.y;
				_cameraDefAngleZ = _cameraSeat.transform.localEulerAngles.z;
				_carBody = GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1").gameObject;
				if (Config.trainId == Config.trainType.Car) {
					_carBodyRoof = GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1/Carobj4").gameObject;
				}
			}
		}

		// Runs only for a Car train outside multiplayer, and needs a body with at least 15
		// materials and a roof with at least 3.
		if (Config.gameId != Config.gameMode.Multi && Config.trainId == Config.trainType.Car) {
			for (int e = 0; e < 15; e++) {
				_orgMats [e] = _toumeiMats [e] = _carBody.GetComponent<Renderer> ().materials [e];
				// The roof has only 3 slots, so it is filled only while e is 0, 1 or 2.
				if (e >= 3) {
					continue;
				}
				_orgMats2 [e] = _toumeiMats2 [e] = _carBodyRoof.GetComponent<Renderer> ().materials [e];
			}
			_toumeiMats [0] = toumeiMat;
			_toumeiMats [1] = toumeiMat;
			_toumeiMats [4] = toumeiMat;
			_toumeiMats [9] = toumeiMat;
			_toumeiMats [10] = toumeiMat;
			_toumeiMats2 [0] = toumeiMat;
			_toumeiMats2 [2] = toumeiMat;
		}

		// In VR, the see-through materials are applied at once, just as they are when the Driver
		// view is entered.
		if (Config.gameId == Config.gameMode.VR && Config.trainId == Config.trainType.Car) {
			_carBody.GetComponent<Renderer> ().materials = _toumeiMats;
			_carBodyRoof.GetComponent<Renderer> ().materials = _toumeiMats2;
		}

	}

	/// <summary>
	/// Config.isAccelerator stays true until OnAcceleratorUp clears it.
	/// </summary>
	public void OnAccelerator ()
	{
		Config.isAccelerator = true;
		_control [0].texture = controlLeft [1];
	}

	public void OnAcceleratorUp ()
	{
		Config.isAccelerator = false;
		_control [0].texture = controlLeft [0];
	}

	public void OnHitTheBrakes ()
	{
		Config.isHitTheBrakes = true;
		_control [1].texture = controlRight [1];
	}

	public void OnHitTheBrakesUp ()
	{
		Config.isHitTheBrakes = false;
		_control [1].texture = controlRight [0];
	}

	/// <summary>
	/// Switches which of the two components on Carobj1/Power is enabled, so one drives while the
	/// other is off; the current Power.enabled value picks the direction. isGameCenterUpdate is
	/// cleared on every toggle, in both directions.
	/// </summary>
	public void OnChangeAuto ()
	{
		Config.isGameCenterUpdate = false;
		if (GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1/Power").GetComponent<Power> ().enabled == true) {
			GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1/Power").GetComponent<ComPower> ().enabled = true;
			GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1/Power").GetComponent<Power> ().enabled = false;
			_auto.texture = auto [1];
			Config.isAutoMode = true;
		} else {
			GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1/Power").GetComponent<Power> ().enabled = true;
			GameObject.FindWithTag ("Player").transform.FindChild ("Carobj1/Power").GetComponent<ComPower> ().enabled = false;
			_auto.texture = auto [0];
			Config.isAutoMode = false;
		}
	}

	/// <summary>
	/// Each call moves one step: Rail → Driver (see-through car, gyro off, seat camera at default
	/// angles, rail off, lap time and meter hidden) → Jyro (gyro on, original materials back) →
	/// Relay (relay camera on, seat off, lap time and meter shown) → Rail (rail on, relay off). The
	/// Rail, Driver and Jyro steps use the camera and gyro fields that only the non-multiplayer,
	/// non-VR branch of SetInit fills.
	/// </summary>
	public void OnChangeCamera ()
	{
		if (Config.cameraId == Config.cameraType.Rail) {
			Config.cameraId = Config.cameraType.Driver;

			if (Config.trainId == Config.trainType.Car) {
				_carBody.GetComponent<Renderer> ().materials = _toumeiMats;
				_carBodyRoof.GetComponent<Renderer> ().materials = _toumeiMats2;
			}

			_gyro.enabled = false;
			_cameraSeat.SetActive (true);
			_cameraRail.SetActive (false);
			_cameraSeat.transform.localEulerAngles = new Vector3 (_cameraDefAngleX, _cameraDefAngleY, _cameraDefAngleZ);
			Config.isShowGameLapTime = false;
			Config.isHideGameLapTime = true;
			ShowMeter (false);
			GetCanvas.transform.FindChild ("TopGraBg").gameObject.SetActive (false);
		} else if (Config.cameraId == Config.cameraType.Driver) {
			Config.cameraId = Config.cameraType.Jyro;
			_gyro.enabled = true;

			if (Config.trainId == Config.trainType.Car) {
				_carBody.GetComponent<Renderer> ().materials = _orgMats;
				_carBodyRoof.GetComponent<Renderer> ().materials = _orgMats2;
			}
		} else if (Config.cameraId == Config.cameraType.Jyro) {
			Config.cameraId = Config.cameraType.Relay;
			GameObject.FindWithTag ("RelayCameraController").GetComponent<RelayCamera> ().ActiveOnRelayCam ();
			_cameraSeat.SetActive (false);

			Config.isShowGameLapTime = true;
			Config.isHideGameLapTime = false;
			ShowMeter (true);
			GetCanvas.transform.FindChild ("TopGraBg").gameObject.SetActive (true);
		} else if (Config.cameraId == Config.cameraType.Relay) {
			Config.cameraId = Config.cameraType.Rail;
			_cameraRail.SetActive (true);
			GameObject.FindWithTag ("RelayCameraController").GetComponent<RelayCamera> ().ActiveOffRelayCam (false);
		}
	}

	/// <summary>
	/// Each show flag is set together with its matching hide flag: the retry menu is shown, and lap
	/// time, player and goal are hidden.
	/// </summary>
	public void OnRetryShowMenu ()
	{
		Config.isShowRetryMenu = true;
		Config.isShowGameLapTime = false;
		Config.isShowGamePlayer = false;
		Config.isShowGoal = false;
		Config.isHideGameLapTime = true;
		Config.isHideGamePlayer = true;
		Config.isHideGoal = true;
	}

	/// <summary>
	/// The cells are looked up by path on each call rather than through _meterRed and _meterBlue,
	/// so this also works in VR, where those arrays are never built.
	/// </summary>
	private void ShowMeter (bool status)
	{
		GetCanvas.transform.FindChild ("TopCenterArea/MeterGoal").GetComponent<RawImage> ().enabled = status;

		for (int playerNum = 0; playerNum < 2; playerNum++) {
			for (int meterPointId = 1; meterPointId <= 10; meterPointId++) {
				GetCanvas.transform.FindChild ("TopCenterArea/MeterRed" + playerNum + "/Meter" + meterPointId).GetComponent<RawImage> ().enabled = status;
				GetCanvas.transform.FindChild ("TopCenterArea/MeterBlue" + playerNum + "/Meter" + meterPointId).GetComponent<RawImage> ().enabled = status;
			}
		}
	}

	/// <summary>
	/// The lap image changes only in the Rail view.
	/// </summary>
	public void UpdateLap (int lap)
	{
		if (Config.cameraId != Config.cameraType.Rail) {
			return;
		}
		GetCanvas.transform.FindChild ("LapArea/LapCount").GetComponent<RawImage> ().texture = numLap [lap];
	}

	/// <summary>
	/// Only in VR: closes the banner, then loads scene 1 through LoadingScene.
	/// </summary>
	public void OnMoveMenu ()
	{
		if (Config.gameId == Config.gameMode.VR) {
			GameObject.Find ("Ad").GetComponent<AdMob> ().OnBannerClose ();
			GameObject.Find ("LoadingScene").GetComponent<LoadingScene> ().Load (1);
		}
	}

	/// <summary>
	/// Ignored in VR, after game over or once the goal is shown. A checkpoint is accepted only if
	/// it directly follows the player's last one, and 1 follows 10, so the order wraps each lap.
	/// Example: player 2 at 3 reports 5 and nothing changes; it then reports 4, which is stored,
	/// and UpdateMeter(4, 2) runs. Ids outside 1–10 match no case.
	/// </summary>
	public void CheckMeter (int meterPointId, int playerId)
	{
		if (Config.gameId == Config.gameMode.VR) {
			return;
		}

		if (Config.isGameOver) {
			return;
		}

		if (Config.isShowGoal) {
			return;
		}

		switch (meterPointId) {
		case 1:
			if (_currentMeterPointId [playerId] == 10) {
				_currentMeterPointId [playerId] = meterPointId;
				_isUpdateMeter = true;
			}
			break;
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
			if (_currentMeterPointId [playerId] == meterPointId - 1) {
				_currentMeterPointId [playerId] = meterPointId;
				_isUpdateMeter = true;
			}
			break;
		}

		if (_isUpdateMeter) {
			UpdateMeter (_currentMeterPointId [playerId], playerId);
			_isUpdateMeter = false;
		}
	}

	/// <summary>
	/// The lap count picks the meter row, so laps 0 and 1 are drawn and later laps are ignored;
	/// updates also stop once the retry menu is shown. Example: player 2 on lap 1 at checkpoint 4
	/// sets _meterBlue[1][4] to meter[1].
	/// </summary>
	private void UpdateMeter (int meterPointId, int playerId)
	{
		if (Config.lapCount [playerId] >= 2) {
			return;
		}

		if (Config.isShowRetryMenu) {
			return;
		}

		if (playerId == 1) {
			_meterRed [Config.lapCount [playerId]] [meterPointId].texture = meter [0];
		} else {
			_meterBlue [Config.lapCount [playerId]] [meterPointId].texture = meter [1];
		}
	}

	/// <summary>
	/// Closes the banner, clears the ready and restart flags, then stops the network host, stops
	/// Bluetooth multiplayer and unloads the Bluetooth helper, in that order.
	/// </summary>
	public void OnDisConnectionOfAndroid ()
	{
		GameObject.Find ("Ad").GetComponent<AdMob> ().OnBannerClose ();
		Config.isReady = false;
		Config.isReStartL = false;
		Config.isReStartR = false;
		NetworkManager.singleton.StopHost ();
        LostPolygon.AndroidBluetoothMultiplayer.AndroidBluetoothMultiplayer.Stop ();
		AndroidBluetooth.singleton.UnLoadAndroidBluetoothMultiplayer ();
	}


}
