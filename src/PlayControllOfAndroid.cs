/*
 * Drives race start frame by frame. Start spawns the cars for single or VR play and marks them
 * ready, while multiplayer keeps asking TrainCarCreatingComp to find its car. Once ready, Update
 * raises the countdown, player and lap time display flags, each gated on the countdown's hide
 * flag.
 */
using UnityEngine;

public class PlayControllOfAndroid : MonoBehaviour {

    private TrainCarCreatingComp _trainCreatingComp;

	void Awake () {
        _trainCreatingComp = GetComponent<TrainCarCreatingComp>();
	}

	void Start () {
		InstantiateTrainCar ();

		// Multiplayer leaves isReady false here, so Update raises no display flags until other
		// code sets it.
		if (Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR) {
			Config.isReady = true;
		}
	}

	void Update () {

		if (!Config.isGamePlay) {
			return;
		}

		if (Config.gameId == Config.gameMode.Multi) {
			// This runs before the game over and ready checks; the call returns at once after the
			// car has been found.
			_trainCreatingComp.InstantiateTrainCarOfAndroid (Config.railNumOfBluetooth);
		}

		if (Config.isGameOver) {
			return;
		}

        if(!Config.isReady){
            return;
        }


        SetConditionsOfStartCountDown ();
		SetConditionsOfGamePlayer ();
		SetConditionsOfGameLapTime ();
	}

	private void InstantiateTrainCar(){
		if (Config.gameId == Config.gameMode.One){
            _trainCreatingComp.InstantiateTrainCarCom();
		}

		if (Config.gameId == Config.gameMode.VR){
            _trainCreatingComp.InstantiateTrainCarVR();
        }
    }

	private void SetConditionsOfStartCountDown(){

		if (Config.isReady && !Config.isHideStartCountDown) {
			Config.isShowStartCountDown = true;
        }

    }

	private void SetConditionsOfGamePlayer(){
		if (Config.isReady && Config.isHideStartCountDown && !Config.isHideGamePlayer){
			Config.isShowGamePlayer = true;
		}
	}

	/// <summary>
	/// VR play never raises the lap time display.
	/// </summary>
	private void SetConditionsOfGameLapTime(){
		if (Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.Multi){
			if(Config.isReady && Config.isHideStartCountDown && !Config.isHideGameLapTime){
				Config.isShowGameLapTime = true;
			}				
		}
	}
}
