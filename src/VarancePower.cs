/*
 * Each physics step pushes the rigidbody along local -Y with a force set by this component's own
 * trainId. Car uses -400 × 25000 = -10,000,000 and Dl uses -400 × 25500 = -10,200,000, both scaled
 * by deltaTime × 50, which is × 1 at a 0.02 s step.
 */
using UnityEngine;

public class VarancePower : MonoBehaviour {

    public Config.trainType trainId;

    int _power;
	int _carForce;
	int _dlForce;
	int _speedStep = 50;

	void Start () 
	{
        _power = 400;

        if (trainId == Config.trainType.Car) {
            _carForce = -_power * 25000;
        } else if (trainId == Config.trainType.Dl) {
            _dlForce = -_power * 25500;
        }
	}
	
	void FixedUpdate () 
	{
        if (trainId == Config.trainType.Car) {
            GetComponent<Rigidbody>().AddRelativeForce(new Vector3(0, _carForce, 0) * Time.deltaTime * _speedStep);
        } else if (trainId == Config.trainType.Dl) {
            GetComponent<Rigidbody>().AddRelativeForce(new Vector3(0, _dlForce, 0) * Time.deltaTime * _speedStep);
        }
	}
	
}
