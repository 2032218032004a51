/*
 * Retry screen. Show binds RetryHooks to OnRetry and OnMenu, and both handlers close the ad banner
 * before leaving. OnRetry replays the course: single-player and VR load scene courseNo + 3 through
 * LoadingScene (course 1 loads scene 4), while multiplayer has the server change every client to
 * the online scene. OnMenu loads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

[System.Serializable]
public class RetryDetails : UIBase
{
	public override void Show ()
	{
		if (IsActive ()) {
			return;
		}
		base.Show ();
		RetryHooks hooks = GetCanvas.GetComponent<RetryHooks> ();
		if (hooks == null) {
			return;
		}
		hooks.onRetryHook = OnRetry;
		hooks.onMenuHook = OnMenu;
	}

	public override void Hide ()
	{
		if (!IsActive ()) {
			return;
		}
		base.Hide ();
	}

	public void OnRetry ()
	{
		Config.isShowOpening = false;
		GameObject.Find("Ad").GetComponent<AdMob>().OnBannerClose();
		if (Config.gameId == Config.gameMode.One || Config.gameId == Config.gameMode.VR) {
			GameObject.Find ("LoadingScene").GetComponent<LoadingScene> ().Load (Config.courseNo + 3);
		} else if (Config.gameId == Config.gameMode.Multi) {
			NetworkManager.singleton.ServerChangeScene (NetworkManager.singleton.onlineScene);
		}
	}

	public void OnMenu ()
	{
		GameObject.Find("Ad").GetComponent<AdMob>().OnBannerClose();
		GameObject.Find ("LoadingScene").GetComponent<LoadingScene> ().Load (1);
	}
}
