/*
 * When an object tagged "Npc" enters this trigger, it is teleported near the point object, with
 * random whole-unit x and y offsets.
 */
using UnityEngine;

public class NpcPoint : MonoBehaviour {
	public GameObject point;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Npc") {
			// The int overload of Random.Range excludes its maximum, so each offset is -3 to 2; z
			// is copied unchanged.
			other.transform.position = new Vector3 (point.transform.position.x + Random.Range (-3, 3),point.transform.position.y + Random.Range (-3, 3) , point.transform.position.z );
		}
	}
}
