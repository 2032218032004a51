/*
 * Title screen. Show binds TopHooks' menu hook to OnSelectMenu and then runs SetInit, which picks
 * the logo texture by system language. OnSelectMenu maps a menu id to an action: 1 loads scene 1
 * and 4 loads scene 3 through LoadingScene, 3 opens an external page in the browser, and 2 or any
 * other id does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TopDetails : UIBase {
	public Texture2D[] topLogo;
	private RawImage _logo = null;

	public override void Show() {
		if (IsActive()) {
			return;
		}
		base.Show();
		TopHooks hooks = GetCanvas.GetComponent<TopHooks>();
		if (hooks == null) {
			return;
		}
		hooks.onSelectMenuHook = OnSelectMenu;
		SetInit ();
	}

	/// <summary>
	/// Japanese keeps the image's existing texture, so topLogo[0] is never used. Chinese and
	/// Simplified Chinese use 1, Traditional 2, English 3 and Korean 4, and other languages fall
	/// back to 3.
	/// </summary>
	public void SetInit ()
	{
		_logo = GetCanvas.transform.FindChild ("TopLogo").GetComponent<RawImage> ();
		
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			
		} else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			_logo.texture = topLogo [1];
		} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			_logo.texture = topLogo [2];
		} else if (Application.systemLanguage == SystemLanguage.English) {
			_logo.texture = topLogo [3];
		} else if (Application.systemLanguage == SystemLanguage.Korean) {
			_logo.texture = topLogo [4];
		} else { _logo.texture = topLogo [3]; }
	}

	public override void Hide() {
		if (!IsActive()) {
			return;
		}
		base.Hide();
	}

	public void OnSelectMenu (int pMenuId)
	{
		switch (pMenuId) {
		case 1:
			GameObject.Find ("LoadingScene").GetComponent<LoadingScene> ().Load (1);
			break;
		case 2:
			break;
		case 3:
			Application.OpenURL ("http://game-info.example");
			break;
		case 4:
			GameObject.Find ("LoadingScene").GetComponent<LoadingScene> ().Load (3);
			break;
		}
	}
}
