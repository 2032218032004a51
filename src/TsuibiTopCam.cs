/*
 * Keeps rotating toward target. In One mode with no target assigned, Start uses the Carobj1 child
 * of the Player-tagged object.
 */
using UnityEngine;

public class TsuibiTopCam : MonoBehaviour
{
    public GameObject target;

    void Start() {
        if (!target && Config.gameId == Config.gameMode.One) {
            target = GameObject.FindWithTag("Player").transform.FindChild("Carobj1").gameObject;
        }
    }

    void Update() {
        if (target) {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), Time.deltaTime * 10);
        }
    }
}
