/*
 * Each physics step, applies Config's input flags to the train's Power and sets engine pitch from
 * speed; Initialize must supply the Power object first.
 */
using UnityEngine;

public class TrainCarRunComp : MonoBehaviour {

	private Power _power;
    private AudioSource _engineSound;

    private float _speed;

	public void Initialize(GameObject pPower){
		_power = pPower.GetComponent<Power> ();
        _engineSound = GameObject.FindWithTag("EngineSound").GetComponent<AudioSource>();
    }

	void FixedUpdate () {
		if (Config.isGameOver) {
			return;
		}

		_speed = _power.GetSpeed ();

		// Once the goal is shown, BreakByGoal runs every step while speed is above 40.
		if (Config.isShowGoal && _speed > 40) {
			_power.BreakByGoal ();
		}

		if (Config.isAccelerator){
			_power.Accelerator ();
		}

		if (Config.isHitTheBrakes){
			_power.HitTheBrakes ();
		}

        if (!_engineSound){
            return;
        }

        // Pitch is speed / 7 * 0.1, so speed 70 gives 1.0 and 35 gives 0.5; at speed 5 or below,
        // pitch is set to 0.
        if (_speed <= 5){
            _engineSound.pitch = 0;
        }else{
            _engineSound.pitch = _speed / 7 * 0.1f;
        }
	}
}
