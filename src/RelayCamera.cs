/*
 * Cycles through the cam array on each ChangeCam call, turning the previous camera off and the
 * next one on, and wrapping to index 0. Calls do nothing outside title view unless the mode is
 * One. In play, the index still advances when cameraId is not Relay, but no camera switches.
 */
using UnityEngine;

public class RelayCamera : MonoBehaviour {
    public bool titleView;
    public Camera[] cam;

    int _camNo, _cambeforeNo;
	
    public void ChangeCam() {
        if (!titleView && Config.gameId != Config.gameMode.One) {
            return;
        }

		_cambeforeNo = _camNo;
		
        // Example with three cameras: the index goes 0 → 1 → 2 → 0.
        if (_camNo < cam.Length - 1) {
            _camNo++;
        } else {
            _camNo = 0;
        }
		
        if (titleView) {
            ActiveOffRelayCam(true);
            ActiveOnRelayCam();
        } else if (Config.cameraId == Config.cameraType.Relay) {
            ActiveOffRelayCam(true);
            ActiveOnRelayCam();
        }
    }

	public void ActiveOnRelayCam() {
		cam[_camNo].gameObject.SetActive(true);
	}
	
	/// <summary>
	/// true turns off the camera that was current before the last advance; false turns off the
	/// current one.
	/// </summary>
	public void ActiveOffRelayCam(bool onActive) {
		if(onActive) {
			cam[_cambeforeNo].gameObject.SetActive(false);
		}
		else {
			cam[_camNo].gameObject.SetActive(false);
		}
	}
}
