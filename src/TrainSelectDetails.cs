/*
 * Runs the train choice screen opened from the mode menu. Show binds the two train buttons and OK
 * through TrainSelectHooks. Each train button turns on the particle effect under its own model in
 * TrainSouko2, turns off the other one, and stores the choice in Config.trainId. OK hides this
 * screen and undoes GameModeDetails.OnSelectTrain: the mode canvas comes back on, the TrainSouko1
 * camera turns on, the TrainSouko2 camera turns off, and the back menu is shown.
 */
using UnityEngine;
using System;

[Serializable]
public class TrainSelectDetails : UIBase {

	public override void Show() {
        if (IsActive()) {
            return;
        }

        base.Show();

        // フックはここではらう
        var hooks = GetCanvas.GetComponent<TrainSelectHooks>();
        if (hooks == null) {
            return;
        }
			
        hooks.onSelectTrainCarHook = this.SelectTrainCar;
        hooks.onSelectTrainDlHook = this.SelectTrainDl;
        hooks.onSelectOkHook = this.SelectOk;
	}
		
	public void SelectTrainCar() {
		GameObject.Find ("TrainSouko2").transform.FindChild ("TrainCar/Carobj1/Particle System").gameObject.SetActive(true);
		GameObject.Find ("TrainSouko2").transform.FindChild ("TrainDl/Carobj1/Particle System").gameObject.SetActive(false);
		Config.trainId = Config.trainType.Car;
	}

	public void SelectTrainDl() {
		GameObject.Find ("TrainSouko2").transform.FindChild ("TrainCar/Carobj1/Particle System").gameObject.SetActive(false);
		GameObject.Find ("TrainSouko2").transform.FindChild ("TrainDl/Carobj1/Particle System").gameObject.SetActive(true);
		Config.trainId = Config.trainType.Dl;
	}

	// メニューへ
	public void SelectOk() {
		Hide ();
		// Relies on GameModeDetails.singleton being set, because the mode canvas is reached only
		// through it.
		GameModeDetails.singleton.GetCanvas.gameObject.SetActive (true);
		GameObject.Find ("TrainSouko1").transform.FindChild ("CameraWork").gameObject.SetActive (true);
		GameObject.Find ("TrainSouko2").transform.FindChild ("CameraWork").gameObject.SetActive (false);
		// battack用
		GameObject.FindGameObjectWithTag ("GameController").GetComponent<StartGame>().backMenuDetails.Show();
	}

	public override void Hide() {
        if (!IsActive()) {
            return;
        }

        base.Hide();
	}
}
