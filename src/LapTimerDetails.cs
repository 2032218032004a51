/*
 * Draws the running race time and the speed on the in-race display. Show runs SetInit only when
 * the canvas has LapTimerHooks. UpdateRaceTime and UpdateSpeed use the images and the SujiApp that
 * SetInit caches, so they need Show to have run first.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class LapTimerDetails : UIBase {

	public Texture2D[] num;
	public Texture2D[] numRed;
	private int[] timeScore;
	private RawImage[] _time = new RawImage[7];
	private RawImage[] _km = new RawImage[4];
	private SujiApp _sujiApp;
	
	// ゲーム開始時の立ち上がりはこれ
	public override void Show() {
		if (IsActive()) {
			return;
		}

		base.Show();
		
		// フックはここではらう
		var hooks = GetCanvas.GetComponent<LapTimerHooks>();
		if (hooks == null) {
			return;
		}

		SetInit ();
	}
	
	public override void Hide() {
		if (!IsActive()) {
			return;
		}
		
		base.Hide();
	}

	public void SetInit() {
		for(var j=1; j<=6; j++) {
			_time [j] = GetCanvas.transform.FindChild ("TimeArea/Time" + j).GetComponent<RawImage> ();
		}

		_sujiApp = GetCanvas.transform.FindChild ("SpeedArea").GetComponent<SujiApp>();
	}

	public void UpdateRaceTime(int time) {
		// Entries 1 to 6 each pick a texture from num for the matching image.
		timeScore = TimeUtility.MakeTimeScore (time);
		for (var i=1; i<=6; i++) {
			_time [i].texture = num [timeScore [i]];
		}
	}

	public void UpdateSpeed(int speed) {
		_sujiApp.SujiSTS (speed);
	}
}
