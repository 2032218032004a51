/*
 * Shows the end-of-race result panel and records personal bests. Show runs SetInit only when the
 * canvas has a GameGoalHooks component, and SetInit caches the six time images. ShowResult has to
 * come after that, because it writes each time texture into those cached images. It then hands the
 * time to SaveDataGameCenter, which keeps the per-course best time and win flag in Config and
 * writes them to PlayerPrefsX.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class GameGoalDetails : UIBase {

	public Texture2D[] num;
	private int[] _timeScore;
	/// <summary>
	/// Seven slots let the loops use indices 1 to 6 directly, and slot 0 is never filled.
	/// </summary>
	private RawImage[] _time = new RawImage[7];

	public override void Show() {
		if (IsActive()) {
			return;
		}

		base.Show();

		// フックはここではらう
		var hooks = GetCanvas.GetComponent<GameGoalHooks>();
		if (hooks == null) {
			return;
		}

		SetInit ();
	}

	public void SetInit() {
		for (var i=1; i<=6; i++) {
			this._time [i] = GetCanvas.transform.FindChild ("CenterArea/Result/CourseTime/Time" + i).GetComponent <RawImage>();
		}

	}

	public override void Hide() {
		if (!IsActive()) {
			return;
		}
		base.Hide();
	}

	public void ShowResult(int time) {
		// VRモードの場合はゴールメニュー表示させない
		if (Config.gameId == Config.gameMode.VR) {
			return;
		}
		if (Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR) {
			Config.isShowRetryMenu = true;
			Config.isHideRetryMenu = false;
		}
		GetCanvas.transform.FindChild ("CenterArea/Goal").gameObject.SetActive (false);
		GetCanvas.transform.FindChild ("CenterArea/Result").gameObject.SetActive (true);

		// Win Lose
		if (Config.winLose == 1) {
			GetCanvas.transform.FindChild ("CenterArea/Result/Win").gameObject.SetActive(true);
		} else if (Config.winLose == 2){
			GetCanvas.transform.FindChild ("CenterArea/Result/Lose").gameObject.SetActive(true);
		}

		_timeScore = TimeUtility.MakeTimeScore (time);

		for (var i=1; i<=6; i++) {
			_time [i].texture = num[_timeScore[i]];
		}

		// ゲームセンター記録更新
		// 1PモードかつGameCenter更新フラグがtrueの時だけ
		if (Config.gameId == Config.gameMode.One && Config.isGameCenterUpdate) {
			this.SaveDataGameCenter (time);
		}
	}

	// ゲームセンターデータ保存
	public void SaveDataGameCenter(int time) {
		// A stored 0 counts as no record, so any time is saved over it. With 5000 stored, 4800 is
		// saved and 5200 is not.
		if (Config.myBestTime [Config.courseNo] == 0 || Config.myBestTime [Config.courseNo] > time) {
			Config.myBestTime [Config.courseNo] = time;
			PlayerPrefsX.SetIntArray ("BestTime", Config.myBestTime);
			if (Config.isGameCenterUpdate) {
				GetCanvas.transform.FindChild ("CenterArea/Result/Record").gameObject.SetActive (true);
			}
		}

		if (Config.winLose == 1 && !Config.myWinLose [Config.courseNo]) {
			Config.myWinLose [Config.courseNo] = true;
			PlayerPrefsX.SetBoolArray ("WinLose", Config.myWinLose);
		}
	}
}
