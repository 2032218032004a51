/*
 * Each physics step pushes this object's rigidbody along local -Y with ten times Config.power_y.
 */
using UnityEngine;

public class Pressure : MonoBehaviour {
    public int power;
	// Use this for initialization
	void Start () {
        power = 70;
		
	}
	
	void FixedUpdate () {
        GetComponent<Rigidbody>().AddRelativeForce(new Vector3(0, -(Config.power_y * 10), 0));
	}


}
