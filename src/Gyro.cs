using UnityEngine;

/// <summary>
/// On Carobj1/CameraSeat: while enabled, the device gyroscope is on and the camera turns with the
/// phone's attitude.
/// </summary>
public class Gyro : MonoBehaviour {

	void OnEnable () {
		Input.gyro.enabled = true;
	}

	void OnDisable () {
		Input.gyro.enabled = false;
	}

	void Update () {
		transform.localRotation = Input.gyro.attitude;
	}
}
