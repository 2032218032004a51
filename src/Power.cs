/*
 * Gives a player vehicle its thrust. Start picks forward and upward force from Config.trainId, not
 * from the trainId field, and caches the parent's and its own rigidbody. Accelerator and
 * HitTheBrakes push only this object's rigidbody, and both do nothing in auto mode or before Start
 * has found the rigidbody. GetSpeed uses the same speed-figure formula as ComPower, applied to the
 * parent's velocity.
 */
using UnityEngine;

public class Power : MonoBehaviour {

    public Config.trainType trainId;

	private float _powerY;
	private float _powerZ;
    private Rigidbody _rbody, _myRbody;
    private float _speedX, _speedY, _speedZ;
    private float _checks, _speed;
    private int _speedStep = 50;

	void Start () {

        if (Config.trainId == Config.trainType.Car) {
            // Car pushes forward with 2,400,000 and up with 100,000; Dl uses 2,200,000 and
            // 120,000. These values are scaled later by deltaTime times 50.
            _powerZ = 2400000;
            _powerY = 100000;
        } else if (Config.trainId == Config.trainType.Dl) {
            _powerZ = 2200000;
            _powerY = 120000;
        }

        _rbody = transform.parent.GetComponent<Rigidbody>();
        _myRbody = GetComponent<Rigidbody>();
	}

    public void Accelerator() {
        if (!_myRbody || Config.isAutoMode) return;

        _myRbody.AddRelativeForce(new Vector3(0, _powerY, _powerZ) * Time.deltaTime * _speedStep);
    }

    public void HitTheBrakes() {
        if (!_myRbody || Config.isAutoMode) return;

        // Braking pushes only while the speed figure is 20 or more, so repeated braking stops
        // adding reverse force below that figure.
        if (GetSpeed() >= 20) {
            _myRbody.AddRelativeForce(new Vector3(0, _powerY, -_powerZ) * Time.deltaTime * _speedStep);
        }
    }

    public void BreakByGoal() {
        // The reverse force here is three times normal, with no auto-mode or speed check, and it
        // assumes Start has already run.
        _myRbody.AddRelativeForce(new Vector3(0, _powerY, -_powerZ * 3) * Time.deltaTime * _speedStep);
    }

    public float GetSpeed() {
        if (!_rbody) {
            // With no parent rigidbody, the speed figure is 0.
            return 0;
        } else {
            _checks = 0;
            _speedZ = Mathf.Abs(_rbody.velocity.z);
            _speedY = Mathf.Abs(_rbody.velocity.y);
            _speedX = Mathf.Abs(_rbody.velocity.x);


            if (_speedZ > 10 && _speedY > 10) _checks = _speedZ - _speedY;
            if (_speedZ > 10 && _speedX > 10) _checks = _speedZ - _speedX;
            if (_speedX > 10 && _speedY > 10) _checks = _speedX - _speedY;

            _speed = Mathf.Round(((_speedZ + _speedY + _speedX) / 3) * 8) - Mathf.Abs(_checks);
            return _speed;
        }
    }

}
