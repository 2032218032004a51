/*
 * Lap checkpoint trigger. When a car enters, it reports checkPointId and that car's player number
 * to the GameGoalComp on the PlayController. In multiplayer, the car matching
 * Config.railNumOfBluetooth also has its pose saved into Config as a restart position.
 */
using UnityEngine;

public class LapHantei : MonoBehaviour {

	public int checkPointId;

	private GameGoalComp _gameGoalComp;

	void OnTriggerEnter(Collider other) {

		_gameGoalComp = GameObject.FindWithTag("PlayController").GetComponent<GameGoalComp>();

        if (Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR){
			// Single and VR races tell cars apart by the root object's tag: Player counts as 1 and
			// PlayerCom as 2.
			string carTag = other.transform.root.tag;

			if (string.Compare (carTag, "PlayerCom") == 0) {
				_gameGoalComp.CheckLap (checkPointId, 2);
			}

			if (string.Compare (carTag, "Player") == 0) {
				_gameGoalComp.CheckLap (checkPointId, 1);
			}

		} else if(Config.gameId == Config.gameMode.Multi){
			// Multiplayer goes by object name instead: HostCar is 1 and ClientCar is 2.
			if(other.gameObject.name == "HostCar"){
				
				if (Config.railNumOfBluetooth == 1) {
					SetReStartPositionOfAndroid (other.transform);
				}
				_gameGoalComp.CheckLap (checkPointId, 1);
			}
			if(other.gameObject.name == "ClientCar"){

				if (Config.railNumOfBluetooth == 2) {
					SetReStartPositionOfAndroid (other.transform);
				}
				_gameGoalComp.CheckLap (checkPointId, 2);
			}
             
        }
    }

	private void SetReStartPositionOfIphone(Transform pCurrentCar){
		SetPosition (pCurrentCar);
	}

	private void SetReStartPositionOfAndroid(Transform pCurrentCar){
		SetPosition (pCurrentCar);
	}

	/// <summary>
	/// Position and Euler angles are copied field by field into the static Config values.
	/// </summary>
	private void SetPosition(Transform pCurrentCar){
		Config.v = new Vector3();
		Config.v.x = pCurrentCar.position.x;
		Config.v.y = pCurrentCar.position.y;
		Config.v.z = pCurrentCar.position.z;
		Config.r_x = pCurrentCar.eulerAngles.x;
		Config.r_y = pCurrentCar.eulerAngles.y;
		Config.r_z = pCurrentCar.eulerAngles.z;
	}



}
