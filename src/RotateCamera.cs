/*
 * Spins the object about world Y at 10 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {
	
	void Update () {
        float spinSpeed = 10 * Time.deltaTime;
        transform.Rotate(0, spinSpeed, 0, Space.World);
	}
}
