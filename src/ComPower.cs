/*
 * Holds a computer-driven vehicle inside a speed band chosen by Modes. Each physics step it works
 * out a speed figure from the velocity of the MyObjects rigidbody and sends the floored figure to
 * the SujiApp on SPObject for display. It then pushes its own rigidbody forward when the figure is
 * below the band's lower bound, backward when it is above the upper bound, and not at all inside
 * the band. Finally it sets the engine sound's pitch from the same figure. Start must run first to
 * cache the rigidbodies, the display and the audio source.
 */
using UnityEngine;

public class ComPower : MonoBehaviour {

    public int Modes = 0; 

	public GameObject MyObjects, SPObject;
	private int _speedStep = 50;
    private float _speeds, _speedx, _speedy, _speedz;
    private Rigidbody _rbody, _myRbody;
    private SujiApp _sujiApp;
    AudioSource _engineSound;
	
	void Start () {
        // Start replaces any inspector value with 1, so the vehicle begins in the 80 to 100 band
        // until other code changes Modes.
        Modes = 1;
        
        _rbody = MyObjects.GetComponent<Rigidbody>();
        _myRbody = GetComponent<Rigidbody>();
        _sujiApp = SPObject.GetComponent<SujiApp>();

        // The engine sound is a child named EngineSound under this object's parent. If that child
        // is missing, FindChild returns null and the GetComponent call throws.
        _engineSound = transform.parent.FindChild("EngineSound").GetComponent<AudioSource>();
	}
	
    void FixedUpdate() {
        float checks = 0;
        // Speed is read from the MyObjects rigidbody, not from this object's own rigidbody. Each
        // axis is taken as an absolute value.
        _speedz = Mathf.Abs(_rbody.velocity.z);
        _speedy = Mathf.Abs(_rbody.velocity.y);
        _speedx = Mathf.Abs(_rbody.velocity.x);


        // When two axes both exceed 10, checks holds their difference. Later lines overwrite
        // earlier ones, so if all three axes exceed 10, the x minus y difference from the third
        // line wins.
        if (_speedz > 10 && _speedy > 10) checks = _speedz - _speedy;
        if (_speedz > 10 && _speedx > 10) checks = _speedz - _speedx;
        if (_speedx > 10 && _speedy > 10) checks = _speedx - _speedy;

        // Example with velocity (0, 12, 20): only the first pair test passes, so checks = 8. Then
        // (20 + 12 + 0) / 3 * 8 = 85.33, which rounds to 85, and 85 - 8 = 77. With velocity (0, 0,
        // 9), checks stays 0 and the figure is 24.
        _speeds = Mathf.Round(((_speedz + _speedy + _speedx) / 3) * 8) - Mathf.Abs(checks);

        if (SPObject) {
            // The subtraction of checks can leave a fraction, so the figure is floored before it
            // is shown as digits.
            int speedHyouji = Mathf.FloorToInt(_speeds);
            _sujiApp.SujiSTS(speedHyouji);
        }

        // Bands by mode: 1 is 80–100, 2 is 50–80, 3 is 40–50, 4 is 30–40, 5 is 20–30, 6 is 10–20,
        // 7 is 120–140, 8 is 140–160, 9 is 160–190, 10 is 190–220, 11 is 220–250, 12 is 250–300,
        // 13 is 300–350, and 0 is 100–120. Any Modes value outside -1 to 13 applies no force.
        if (Modes == 1) {
            if (_speeds < 80) {
                // Thrust is Config.powerCom_z along local z, scaled by Time.deltaTime times 50.
                // With a 0.02 s fixed step this is 0.02 × 50 = 1, so the push equals powerCom_z.
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 100) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }
        }
        else if (Modes == 2)
        {
            if (_speeds < 50) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 80) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == 3)
        {
            if (_speeds < 40) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 50) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == 4)
        {
            if (_speeds < 30) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 40) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == 5)
        {
            if (_speeds < 20) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 30) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == 6)
        {
            if (_speeds < 10) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 20) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == 7)
        {
            if (_speeds < 120) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 140) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == 8)
        {
            if (_speeds < 140) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 160) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == 9)
        {
            if (_speeds < 160) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 190) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == 10)
        {
            if (_speeds < 190) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 220) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == 11)
        {
            if (_speeds < 220) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 250) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == 12)
        {
            if (_speeds < 250) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 300) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == 13)
        {
            if (_speeds < 300) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 350) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }

        }
        else if (Modes == -1)
        {
            // Mode -1 applies the reverse force every step whatever the speed figure is.
            _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
        }
        else if (Modes == 0)
        {
            if (_speeds < 100) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, Config.powerCom_z) * Time.deltaTime * _speedStep);
            } else if (_speeds > 120) {
                _myRbody.AddRelativeForce(new Vector3(0, 0, -Config.powerCom_z) * Time.deltaTime * _speedStep);
            }
        }

        // The audio source is optional; without it the method returns before touching pitch.
        if (!_engineSound) {
            return;
        }
        if (_speeds <= 5) {
            _engineSound.pitch = 0;
        } else {
            // Example: a figure of 80 gives 80 / 4 × 0.1 = 2.0, and a figure of 6 gives 0.15. Any
            // figure at or below 5 silences the engine with pitch 0.
            _engineSound.pitch = _speeds / 4 * 0.1f;
        }
    }
}
