/*
 * Shows and hides the loading canvas; the LoadHooks lookup changes nothing, because Show ends
 * either way.
 */
using System;

[Serializable]
public class LoadDetails : UIBase
{
	public override void Show() {
		if (IsActive()) {
			return;
		}
		base.Show();

		LoadHooks button = GetCanvas.GetComponent<LoadHooks>();
		if (button == null) {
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
