/*
 * Switches the relay camera when the Kikansya-tagged object named Player, or any child of a
 * Player-tagged object, enters this trigger.
 */
using UnityEngine;

public class RelayCamHantei : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		
		if(( other.tag == "Kikansya" && other.transform.name == "Player")
			||(other.transform.parent != null && other.transform.parent.tag == "Player") ) {
			// カメラを取得して、ChangeCamを呼び出す
			GameObject.FindWithTag ("RelayCameraController").GetComponent<RelayCamera> ().ChangeCam ();
		}
	}

}
