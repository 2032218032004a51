/*
 * Creates or finds the player's train and hands its Power and RaycashD51s children to
 * GameOverComp, TrainCarRunComp and CanvasSwitchingComp on the same object. Single and VR play
 * instantiate the chosen player prefab at the left start and the computer train at the right.
 * Multiplayer instead searches every frame for the existing HostCar or ClientCar until it appears.
 */
using UnityEngine;

public class TrainCarCreatingComp : MonoBehaviour {

	public GameObject PrefabTrainCar;
	public GameObject PrefabTrainCarCom;
	public GameObject PrefabTrainCarX;
    public GameObject PrefabTrainDl;
    public GameObject PrefabTrainDlX;

    public GameObject StartPositionL;
	public GameObject StartPositionR;

    /// <summary>
    /// _Train is the player train spawned in single or VR play.
    /// </summary>
    private GameObject _Train;
    private Transform _TrainCarCarobj1;
	private GameObject _Opponent;
	private Transform _OpponentCarobj1;

    /// <summary>
    /// _TrainCarCom is the instance spawned from PrefabTrainCarCom.
    /// </summary>
    private GameObject _TrainCarCom;

    private GameObject _TrainCarVR;

	private GameObject _TrainX;
	private Transform _TrainCarobj1X;

	/// <summary>
	/// Set once the multiplayer car is found, so later per-frame calls return straight away.
	/// </summary>
	private bool _trainCarSearchFlg;

    public void InstantiateTrainCarOfAndroid(int pRailNum) {
		if (_trainCarSearchFlg) {
			return;
		}

		// Rail 1 takes HostCar and rail 2 takes ClientCar. While the named car is missing, the
		// call returns without setting the flag, so the next frame tries again.
		if (pRailNum == 1){
			if (GameObject.Find ("HostCar") == null) {
				return;
			}
            _trainCarSearchFlg = true;
            _TrainX = GameObject.Find("HostCar").gameObject;
			

		}
		else if (pRailNum == 2){
			if (GameObject.Find ("ClientCar") == null) {
				return;
			}
            _trainCarSearchFlg = true;
            _TrainX = GameObject.Find ("ClientCar").gameObject;
		}

        _TrainCarobj1X = _TrainX.transform;


		// The found car's AudioListener child is switched on, and the components below all receive
		// its Power child.
		_TrainX.transform.FindChild("AudioListener").gameObject.SetActive(true);

		GetComponent<GameOverComp> ().Initialize (_TrainX.transform.FindChild("Power").gameObject, _TrainX.transform.FindChild("RaycashD51s").gameObject);
		GetComponent<TrainCarRunComp> ().Initialize (_TrainX.transform.FindChild("Power").gameObject);
		GetComponent<CanvasSwitchingComp> ().SetPower (_TrainX.transform.FindChild("Power").gameObject);


    }

    public void InstantiateTrainCarCom() {
        // Config.trainId picks the player prefab, Car or Dl, which is placed at StartPositionL.
        if (Config.trainId == Config.trainType.Car){
            _Train = Instantiate(PrefabTrainCar, StartPositionL.transform.position, StartPositionL.transform.rotation) as GameObject;
        }else if (Config.trainId == Config.trainType.Dl){
            _Train = Instantiate(PrefabTrainDl, StartPositionL.transform.position, StartPositionL.transform.rotation) as GameObject;
        }

        _TrainCarCom = Instantiate(PrefabTrainCarCom, StartPositionR.transform.position, StartPositionR.transform.rotation) as GameObject;

        // In spawned trains, Power and RaycashD51s sit under the Carobj1 child.
        GetComponent<GameOverComp>().Initialize(_Train.transform.FindChild("Carobj1/Power").gameObject, _Train.transform.FindChild("Carobj1/RaycashD51s").gameObject);
        GetComponent<TrainCarRunComp>().Initialize(_Train.transform.FindChild("Carobj1/Power").gameObject);
        GetComponent<CanvasSwitchingComp>().SetPower(_Train.transform.FindChild("Carobj1/Power").gameObject);
    }

    public void InstantiateTrainCarVR() {
        if (Config.trainId == Config.trainType.Car){
            _Train = Instantiate(PrefabTrainCar, StartPositionL.transform.position, StartPositionL.transform.rotation) as GameObject;
        }else if (Config.trainId == Config.trainType.Dl){
            _Train = Instantiate(PrefabTrainDl, StartPositionL.transform.position, StartPositionL.transform.rotation) as GameObject;
        }

        _TrainCarCom = Instantiate(PrefabTrainCarCom, StartPositionR.transform.position, StartPositionR.transform.rotation) as GameObject;

        _Train.transform.FindChild("Carobj1/Vr").gameObject.SetActive (true);

        GetComponent<GameOverComp>().Initialize(_Train.transform.FindChild("Carobj1/Power").gameObject,_Train.transform.FindChild("Carobj1/RaycashD51s").gameObject);
        GetComponent<TrainCarRunComp>().Initialize(_Train.transform.FindChild("Carobj1/Power").gameObject);
        GetComponent<CanvasSwitchingComp>().SetPower(_Train.transform.FindChild("Carobj1/Power").gameObject);


        // After the components are wired, the VR train's Power component is disabled and its
        // ComPower enabled.
        _Train.transform.FindChild ("Carobj1/Power").GetComponent<ComPower> ().enabled = true;
        _Train.transform.FindChild ("Carobj1/Power").GetComponent<Power> ().enabled = false;

    }

    public Transform GetTrainCarCarobj1(){
		return _TrainCarCarobj1;
	}

	public Transform GetOpponentCarobj1(){
		return _OpponentCarobj1;
	}

	/// <summary>
	/// Holds the multiplayer car's transform, which stays null until InstantiateTrainCarOfAndroid
	/// finds the car.
	/// </summary>
	public Transform GetTrainCarCarobj1X(){
		return _TrainCarobj1X;
	}

}
