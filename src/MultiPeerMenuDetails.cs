/*
 * Prepares the two-player Bluetooth menu. Once the canvas has MultiPeerMenuHooks, Show labels the
 * buttons from Config.MultiPeerMenu and sets the networked scene for the chosen course. It then
 * publishes and initializes the AndroidBluetooth component, and only after that binds the buttons,
 * so the handlers run only after Initialize. Host and join both hide the back menu after calling
 * into Bluetooth.
 */
using UnityEngine;
using System;
using UnityEngine.Networking;
using UnityEngine.UI;

[Serializable]
public class MultiPeerMenuDetails : UIBase {

	private AndroidBluetooth _androidBluetooth;

	public override void Show() {
        if (IsActive()) {
            return;
        }

        base.Show();

        // フックはここではらう
        var hooks = GetCanvas.GetComponent<MultiPeerMenuHooks>();
        if (hooks == null) {
            return;
        }

		// Entries 1 and 2 label the Host and Clint buttons.
		GetCanvas.transform.FindChild("Panel/Host/Text").GetComponent<Text>().text = Config.MultiPeerMenu[1];
		GetCanvas.transform.FindChild("Panel/Clint/Text").GetComponent<Text>().text = Config.MultiPeerMenu[2];

		this.SetOnlineScene ();
		_androidBluetooth = GameObject.Find ("BluetoothOfAndroid").GetComponent<AndroidBluetooth>();
		AndroidBluetooth.singleton = _androidBluetooth;
		this._androidBluetooth.Initialize();

        hooks.onHostHook = this.OnCreateHost;
        hooks.onJoinHostHook = this.OnJoinHost;
	}

	public override void Hide() {
        if(!IsActive()) {
            return;
        }

        base.Hide();
    }

	public void OnCreateHost() {
		// Starts hosting through the Bluetooth component set up in Show, then hides the back menu.
		_androidBluetooth.CreateHost ();
		EditBack ();
	}

	public void OnJoinHost() {
		_androidBluetooth.JoinHost ();
		EditBack ();
	}

	private void EditBack() {
		GameObject.FindGameObjectWithTag ("GameController").GetComponent<StartGame> ().backMenuDetails.Hide();
	}

	/// <summary>
	/// Maps Config.courseNo 1 to 12 onto scene names in pairs, such as 3 to CourseB1 and 4 to
	/// CourseB2. Any other number leaves NetworkManager.singleton.onlineScene as it was.
	/// </summary>
	private void SetOnlineScene() {
		if (Config.courseNo == 1) {
			NetworkManager.singleton.onlineScene = "CourseA1";
		} else if (Config.courseNo == 2) {
			NetworkManager.singleton.onlineScene = "CourseA2";
		} else if (Config.courseNo == 3) {
			NetworkManager.singleton.onlineScene = "CourseB1";
		} else if (Config.courseNo == 4) {
			NetworkManager.singleton.onlineScene = "CourseB2";
		} else if (Config.courseNo == 5) {
			NetworkManager.singleton.onlineScene = "CourseC1";
		} else if (Config.courseNo == 6) {
			NetworkManager.singleton.onlineScene = "CourseC2";
		} else if (Config.courseNo == 7) {
			NetworkManager.singleton.onlineScene = "CourseD1";
		} else if (Config.courseNo == 8) {
			NetworkManager.singleton.onlineScene = "CourseD2";
		} else if (Config.courseNo == 9) {
			NetworkManager.singleton.onlineScene = "CourseE1";
		} else if (Config.courseNo == 10) {
			NetworkManager.singleton.onlineScene = "CourseE2";
		} else if (Config.courseNo == 11) {
			NetworkManager.singleton.onlineScene = "CourseF1";
		} else if (Config.courseNo == 12) {
			NetworkManager.singleton.onlineScene = "CourseF2";
		}
	}
}
