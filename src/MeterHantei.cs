/*
 * Meter checkpoint trigger. It reports meterPointId and a player number to the PlayerDetails held
 * by the PlayController's CanvasSwitchingComp. Single and VR play go by root tag (Player is 1,
 * PlayerCom is 2); multiplayer goes by object name (HostCar is 1, ClientCar is 2).
 */
using UnityEngine;

public class MeterHantei : MonoBehaviour {

	public int meterPointId;
	private PlayerDetails _playerDetails;

	void OnTriggerEnter(Collider other) {

		_playerDetails = GameObject.FindWithTag("PlayController").GetComponent<CanvasSwitchingComp> ().playerDetails;

        if (Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR){

            string carTag = other.transform.root.tag;

			if (string.Compare (carTag, "PlayerCom") == 0) {
				_playerDetails.CheckMeter (meterPointId, 2);
			}

			if (string.Compare (carTag, "Player") == 0) {
				_playerDetails.CheckMeter (meterPointId, 1);
			}

		} else if(Config.gameId == Config.gameMode.Multi){
			if (other.gameObject.name == "HostCar") {
				
				_playerDetails.CheckMeter (meterPointId, 1);
			}

			if (other.gameObject.name == "ClientCar") {

				_playerDetails.CheckMeter (meterPointId, 2);
			}

        }

    }

}
