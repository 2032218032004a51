using UnityEngine;
using UnityEngine.Networking;
using LostPolygon.AndroidBluetoothMultiplayer;

/// <summary>
/// On the object "BluetoothOfAndroid": starts the Bluetooth plugin, makes this phone the host
/// (rail 1) or a client (rail 2), and sets Config.isReady once the other phone is connected.
/// </summary>
public class AndroidBluetooth : MonoBehaviour {

	static public AndroidBluetooth singleton;

	// シーンをまたいで保持し、プラグインを起動
	public void Initialize() {
		DontDestroyOnLoad(gameObject);
		AndroidBluetoothMultiplayer.Initialize();
		AndroidBluetoothMultiplayer.DeviceConnected -= OnDeviceConnected;
		AndroidBluetoothMultiplayer.DeviceConnected += OnDeviceConnected;
	}

	// 主催者になる
	public void CreateHost() {
		Config.railNumOfBluetooth = 1;
		AndroidBluetoothMultiplayer.StartServer();
		NetworkManager.singleton.StartHost();
	}

	// 参加する
	public void JoinHost() {
		Config.railNumOfBluetooth = 2;
		AndroidBluetoothMultiplayer.StartClient();
		NetworkManager.singleton.StartClient();
	}

	private void OnDeviceConnected() {
		Config.isReady = true;
	}

	// 接続待ちをやめ、このオブジェクトを削除
	public void UnLoadAndroidBluetoothMultiplayer() {
		AndroidBluetoothMultiplayer.DeviceConnected -= OnDeviceConnected;
		Destroy(gameObject);
	}
}
