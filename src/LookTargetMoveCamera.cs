/*
 * Moves the camera along a loop of camPos waypoints, one leg every 6 seconds by linear
 * interpolation on level time, while slerping its rotation toward target. Index 0 is never a
 * destination: Start picks 1 and the loop wraps back to 1, so camPos needs at least two entries.
 * Nothing moves while target is unset.
 */
using UnityEngine;

public class LookTargetMoveCamera : MonoBehaviour
{
    public GameObject target;
    public GameObject[] camPos;
    private float _startTime;
    private Vector3 _startPosition;
    private Vector3 _endPosition;
    private float _diff;
    private float _rate;
    private float _time = 6f;
    private int _nowCamNo;

    private void Start() {
        _nowCamNo = 1;
        ChangeNextCamPos(_nowCamNo);
    }

    private void FixedUpdate() {
        if (target) {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), Time.deltaTime * 10);
            _diff = Time.timeSinceLevelLoad - _startTime;

            if (_diff < _time) {
                // Example: 3 s into a leg, the rate is 3 / 6 = 0.5, which puts the camera halfway.
                _rate = _diff / _time;
                transform.position = Vector3.Lerp(_startPosition, _endPosition, _rate);
            } else {
                transform.position = _endPosition;
                if (_nowCamNo >= camPos.Length-1) {
                    _nowCamNo = 1;
                } else {
                    _nowCamNo++;
                }
                ChangeNextCamPos(_nowCamNo);
            }
        }
    }

    private void ChangeNextCamPos(int nowCamNo) {
        _startTime = Time.timeSinceLevelLoad;
        // Each leg starts from the camera's current position, so a new leg begins exactly where
        // the last one snapped.
        _startPosition = transform.position;
        _endPosition = camPos[nowCamNo].transform.position;
    }
}
