/*
 * Zone trigger whose Locks value picks the effect on objects entering it. Locks 2 frees Kikansya
 * physics and enables VarancePower on antei objects; Locks 1 freezes Kikansya X position and
 * rotation and disables VarancePower; Locks 0 hands Modes to the ComPower of any POWER object.
 */
using UnityEngine;

public class SpeedHantei : MonoBehaviour {

	public int Modes;
	public int Locks;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other) {
		
		// Locks 2 clears Config.isSkipCheckGameOver and Locks 1 sets it.
		if(other.gameObject.tag == "Kikansya" && Locks == 2) {
			other.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			Config.isSkipCheckGameOver = false;
		}

		// Network cars have all constraints removed under both Locks 1 and Locks 2.
		if(other.gameObject.name == "HostCar" || other.gameObject.name == "ClientCar"){
			if(Locks == 2 ){
				other.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;				
			}
		}


		if(other.gameObject.tag == "antei" && Locks == 2) {

			other.GetComponent<VarancePower>().enabled = true;
		}	

		if(other.gameObject.tag == "antei" && Locks == 1) {
			
			other.GetComponent<VarancePower>().enabled = false;
		}

		if(other.gameObject.tag == "Kikansya" && Locks == 1) {

			other.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotation ;
			Config.isSkipCheckGameOver = true;
		}

		if(other.gameObject.name == "HostCar" || other.gameObject.name == "ClientCar"){
			if(Locks == 1 ){

				other.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;				
			}
		}

		if(other.gameObject.tag == "POWER" && Locks == 0) {
			
			other.GetComponent<ComPower>().Modes = Modes;
		}
	}
}
