/*
 * Shows and hides the game-over canvas; each call returns at once when the canvas is already in
 * the requested state.
 */
using UnityEngine;
using System;

[Serializable]
public class GameOverDetails : UIBase {

	public override void Show() {
		if (IsActive()) {
			return;
		}

		base.Show();

		// フックはここではらう
		var hooks = GetCanvas.GetComponent<GameOverHooks>();
		if (hooks == null) {
			return;
		}

	}

	public override void Hide() {
		if (!IsActive()) {
			return;
		}

		base.Hide();
	}
}
