/*
 * Moves NPC objects forward along their facing direction each frame at a per-object speed, scaled
 * by 4 and by frame time.
 */
using UnityEngine;

public class NpcMove : MonoBehaviour {
	public GameObject[] NpcObj;
	public float[] Speeds;
	public int Counts;
	
	void Start () {

	}

	void Update () {
		// Indices 1 through Counts are moved, so both arrays need at least Counts + 1 entries.
		for(int i=1; i <= Counts; i++){
			NpcObj[i].transform.position += NpcObj[i].transform.forward * (Time.deltaTime * (Speeds[i] * 4f));
		}
	}
}
