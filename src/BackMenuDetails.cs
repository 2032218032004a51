/*
 * Runs the back-to-menu canvas. Show creates it and points its BackMenuHooks at OnBack. OnBack
 * closes the canvas and calls LoadingScene.Load(1). In the Game scene it first looks up the
 * PlayControllOfAndroid.
 */
using System;
using UnityEngine;


[Serializable]
public class BackMenuDetails : UIBase
{
    private PlayControllOfAndroid _playControll;


    public override void Show() {
        if (IsActive()) {
            return;
        }

        base.Show();

        // Each Show instantiates a new canvas, so the hook has to be assigned again every time.
        BackMenuHooks button = GetCanvas.GetComponent<BackMenuHooks>();
        if (button == null) {
            return;
        }

		button.onBackMenuHook = OnBack;

    }

    public override void Hide() {
        if (!IsActive()) {
            return;
        }

        base.Hide();
    }

	public void OnBack() {

		Config.sceneType sceneId = GameObject.FindGameObjectWithTag ("GameController").GetComponent<StartGame> ().sceneId;

        if (sceneId == Config.sceneType.Game){
            _playControll = GameObject.FindWithTag("PlayController").GetComponent<PlayControllOfAndroid>();

        }

        base.Hide();

        GameObject.Find("LoadingScene").GetComponent<LoadingScene>().Load(1);
    }
}
