/*
 * Follows target with a swaying side view. Start places the camera 10 above and 5 ahead in z. Each
 * frame it slerps toward the target, advances the sway offset _posX, and sets its position to
 * target x + _posX at the target's z. Its height above the target drops as the sway widens: at
 * _posX 0 it is 4.5, and at _posX 10 it is 4.5 - 10 / 3 ≈ 1.17.
 */
using UnityEngine;

public class TsuibiCamera : MonoBehaviour
{
    public GameObject target;
    // ターゲットとの相対距離
    private float _defY;
    private float _defZ;
    private float _posX;
    private int _swingMode;

    private void Start() {
        _posX = 0f;
        _swingMode = 1;
        _defY = 10;
        _defZ = 5;
        transform.position = new Vector3(target.transform.position.x, target.transform.position.y + _defY, target.transform.position.z + _defZ);
    }

    private void Update() {

        if (target) {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), Time.deltaTime * 10);
            SwingCamera();
            transform.position = new Vector3(target.transform.position.x + _posX, target.transform.position.y + (4.5f - Mathf.Abs(_posX) / 3), target.transform.position.z);
        }
    }

    private void SwingCamera() {
        // The offset moves 2 units per second and reverses once it passes ±10, so one full sweep
        // takes about 40 / 2 = 20 seconds.
        if (_swingMode == 1) {
            _posX += Time.deltaTime * 2;
            if (_posX >= 10) {
                _swingMode = 2;
            }
        } else {
            _posX -= Time.deltaTime * 2;
            if (_posX <= -10) {
                _swingMode = 1;
            }
        }
    }
}
