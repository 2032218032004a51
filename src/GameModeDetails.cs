/*
 * Drives the mode menu for the current course. Show binds the four mode buttons through
 * GameModeHooks, then SetInit fills in the course picture, name, level, crown and best time from
 * Config, all indexed by Config.courseNo. Each mode handler either sets Config.gameId and starts a
 * scene load through the LoadingScene object, or switches to train selection. Every handler then
 * hides the back menu through EditBack.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class GameModeDetails : UIBase {

	public TrainSelectDetails trainSelectDetails;
	public Texture2D[] numLev;
	public Texture2D[] num;
	public Texture2D[] Course;
	private int[] _timeScore;
	/// <summary>
	/// Indices 1 to 6 hold the best-time images; slot 0 is not filled.
	/// </summary>
	private RawImage[] _time = new RawImage[7];
	public Texture2D[] vrKanso;

	private RawImage _vrKanso;

	static public GameModeDetails singleton;

	// ゲーム開始時の立ち上がりはこれ
	public override void Show() {
		if (IsActive()) {
			return;
		}
			
		base.Show ();
		
		// フックはここではらう
		var hooks = GetCanvas.GetComponent<GameModeHooks> ();
		if (hooks == null) {
			return;
		}

		hooks.onSelectTrainHook = this.OnSelectTrain;
		hooks.onSelectOneHook = this.OnSelectOne;
		hooks.onSelectMultiPeerHook = this.OnSelectMultiPeer;
		hooks.onSelectVRHook = this.OnSelectVR;

		SetInit ();
	}

	public void SetInit() {
		// VRモードType
		_vrKanso = GetCanvas.transform.FindChild ("VRMode").GetComponent <RawImage>();
		// 日本語
		if(Application.systemLanguage == SystemLanguage.Japanese) {
			// 中国語（簡体字）
		}else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			_vrKanso.texture = this.vrKanso [1];
			// 中国語（繁体字）
		} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			_vrKanso.texture = this.vrKanso [2];
			// 英語
		} else if (Application.systemLanguage == SystemLanguage.English) {
			_vrKanso.texture = this.vrKanso [3];
			// 韓国語
		} else if (Application.systemLanguage == SystemLanguage.Korean) {
			_vrKanso.texture = this.vrKanso [4];
			// それ以外は英語
		} else {
			_vrKanso.texture = this.vrKanso [3];
		}


		GetCanvas.transform.FindChild ("Center/CourseView/Course").GetComponent <RawImage>().texture = Course [Config.courseNo];
		GetCanvas.transform.FindChild ("Center/CourseNameBg/CourseName").GetComponent <Text>().text = Config.courseName [Config.courseNo];
		GetCanvas.transform.FindChild ("Center/CourseNameBg/LevNum").GetComponent <RawImage>().texture = this.numLev [Config.courseLev[Config.courseNo]];

		// A course with no best time has 0 stored, so it shows the score built from 0.
		_timeScore = TimeUtility.MakeTimeScore (Config.myBestTime[Config.courseNo]);

		if (Config.myWinLose [Config.courseNo]) {
			GetCanvas.transform.FindChild ("Center/CourseNameBg/Crown").gameObject.SetActive(true);
		}

		for (var j=1; j<=6; j++) {
			this._time [j] = GetCanvas.transform.FindChild ("Center/Best/Time" + j).GetComponent <RawImage>();
		}

		for (var i=1; i<=6; i++) {
			_time [i].texture = num[_timeScore[i]];
		}

	}
		
	public override void Hide() {
		if (!IsActive()) {
			return;
		}
		base.Hide ();
	}

	public void OnSelectTrain() {
		// GameObject.Find only returns active objects, so TrainSouko1's camera is found by path
		// while it is still active. TrainSouko2's CameraWork, which may be inactive, is reached
		// through Transform.FindChild instead. TrainSelectDetails.SelectOk reverses these steps.
		GameObject.Find ("TrainSouko1/CameraWork").SetActive (false);
		GameObject.Find ("TrainSouko2").transform.FindChild("CameraWork").gameObject.SetActive (true);
		GetCanvas.gameObject.SetActive (false);
		EditBack ();
		this.trainSelectDetails.Show ();
	}

	public void OnSelectOne() {
		Config.gameId = Config.gameMode.One;
		// courseNoは1始まりでシーンは4から始まっているため3足す
		GameObject.Find ("LoadingScene").GetComponent<LoadingScene> ().Load (Config.courseNo + 3);
		EditBack ();
	}

	// マルチ
	public void OnSelectMultiPeer() {
		Config.gameId = Config.gameMode.Multi;
		// Multiplayer loads scene 2 regardless of Config.courseNo.
		GameObject.Find ("LoadingScene").GetComponent<LoadingScene> ().Load (2);
		EditBack ();
	}

	// バーチャルリアリティ
	public void OnSelectVR() {
		Config.gameId = Config.gameMode.VR;
		// courseNoは1始まりでシーンは4から始まっているため3足す
		GameObject.Find ("LoadingScene").GetComponent<LoadingScene> ().Load (Config.courseNo + 3);
		EditBack ();
	}

	/// <summary>
	/// Hides the back menu held by the StartGame component on the object tagged GameController;
	/// each mode handler calls this after acting.
	/// </summary>
	private void EditBack() {
		GameObject.FindGameObjectWithTag ("GameController").GetComponent<StartGame> ().backMenuDetails.Hide ();
	}
}
