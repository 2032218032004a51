/*
 * Runs the back-to-top canvas. Show creates it, hooks its BackTopHooks to OnBack and adjusts the
 * button for the Credit scene. OnBack calls LoadingScene.Load(0), first closing the course and
 * game mode panels when leaving the Menu scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BackTopDetails : UIBase
{
    public override void Show() {
        if (IsActive()) {
            return;
        }

        base.Show();

        BackTopHooks button = GetCanvas.GetComponent<BackTopHooks>();
        if (button == null) {
            return;
        }

		button.onBackTopHook = OnBack;

        SetInit();
    }

    /// <summary>
    /// In the Credit scene the Back1 button is switched off and Back2 shown instead; other scenes
    /// keep the prefab's setting.
    /// </summary>
    void SetInit() {
		Config.sceneType sceneId = GameObject.FindGameObjectWithTag ("GameController").GetComponent<StartGame> ().sceneId;

		if (sceneId == Config.sceneType.Credit) {
			GetCanvas.transform.FindChild ("Back1").gameObject.SetActive (false);
			GetCanvas.transform.FindChild ("Back2").gameObject.SetActive (true);
		}
    }

    public override void Hide() {
        if (!IsActive()) {
            return;
        }

        base.Hide();
    }

    public void OnBack() {

		Config.sceneType sceneId = GameObject.FindGameObjectWithTag ("GameController").GetComponent<StartGame> ().sceneId;

		// Hiding both panels destroys their canvases before the load begins.
		if (sceneId == Config.sceneType.Menu) {
			GameObject.FindGameObjectWithTag ("GameController").GetComponent<StartGame>().courseDetails.Hide ();
			GameObject.FindGameObjectWithTag ("GameController").GetComponent<StartGame>().courseDetails.gameModeDetails.Hide ();
		}

		GameObject.Find ("LoadingScene").GetComponent<LoadingScene> ().Load (0);
	}


}
