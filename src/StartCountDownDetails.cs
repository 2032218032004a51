/*
 * Start countdown screen. Show runs SetInit only when the canvas has a StartCountDownHooks
 * component, although it binds no hook. SetInit picks the "Wait" image's texture by system
 * language. DisplayWait toggles that image, and ShowCountNum shows exactly one of the CountNum0..3
 * children.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StartCountDownDetails : UIBase {
	public Texture2D[] timesa;
	private RawImage _timesa = null;

	public override void Show() {
		if (IsActive()) {
			return;
		}
		base.Show();
		StartCountDownHooks hooks = GetCanvas.GetComponent<StartCountDownHooks>();
		if (hooks == null) {
			return;
		}
		SetInit ();
	}

	/// <summary>
	/// Japanese keeps the texture already on the image, so timesa[0] is never used. Chinese and
	/// Simplified Chinese use 1, Traditional 2, English 3 and Korean 4, and any other language
	/// falls back to 3.
	/// </summary>
	public void SetInit ()
	{
		_timesa = GetCanvas.transform.FindChild ("Wait").GetComponent<RawImage> ();
		
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			
		} else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			_timesa.texture = timesa [1];
		} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			_timesa.texture = timesa [2];
		} else if (Application.systemLanguage == SystemLanguage.English) {
			_timesa.texture = timesa [3];
		} else if (Application.systemLanguage == SystemLanguage.Korean) {
			_timesa.texture = timesa [4];
		} else { _timesa.texture = timesa [3]; }
	}

	public override void Hide() {
		if (!IsActive()) {
			return;
		}
		base.Hide();
	}

	public void DisplayWait (bool status)
	{
		GetCanvas.transform.FindChild ("Wait").gameObject.SetActive (status);
	}

	/// <summary>
	/// All four number children are hidden first so only one stays visible; countNum must name an
	/// existing child, 0 to 3.
	/// </summary>
	public void ShowCountNum (int countNum)
	{
		for (int i = 0; i <= 3; i++) {
			GetCanvas.transform.FindChild ("CountNum" + i).gameObject.SetActive (false);
		}
		GetCanvas.transform.FindChild ("CountNum" + countNum).gameObject.SetActive (true);
	}
}
