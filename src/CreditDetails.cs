/*
 * Shows the credits canvas. When the canvas carries a CreditHooks component, it also sets the
 * credit image from the device's system language.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CreditDetails : UIBase
{
    public Texture2D[] credit;
	private RawImage _credit;

	public override void Show() {
		if (IsActive()) {
			return;
		}
		base.Show();

		CreditHooks button = GetCanvas.GetComponent<CreditHooks>();
		if (button == null) {
			return;
		}
		SetInit();
	}

	public override void Hide() {
		if (!IsActive()) {
			return;
		}
		base.Hide();
	}

    /// <summary>
    /// Japanese keeps the prefab's image. Chinese and Simplified Chinese use index 1, Traditional
    /// Chinese 2, English 3, Korean 4 and any other language 5, so credit needs at least six
    /// entries.
    /// </summary>
    public void SetInit() {
		_credit = GetCanvas.transform.FindChild ("Name").GetComponent<RawImage> ();
        if (Application.systemLanguage == SystemLanguage.Japanese) {
            
        } else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified) {
            _credit.texture = credit[1];
        } else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
            _credit.texture = credit[2];
        } else if (Application.systemLanguage == SystemLanguage.English) {
            _credit.texture = credit[3];
        } else if (Application.systemLanguage == SystemLanguage.Korean) {
            _credit.texture = credit[4];
        } else {
            _credit.texture = credit[5];
        }
    }
}
