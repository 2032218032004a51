/*
 * Holds the four mode-menu delegates that GameModeDetails.Show assigns. Each Select method invokes
 * its delegate and does nothing while the delegate is null, for example before Show has run.
 */
using UnityEngine;

public class GameModeHooks : MonoBehaviour {
	public delegate void ButtonHook();

	// Train
	public ButtonHook onSelectTrainHook;

	// 1P
	public ButtonHook onSelectOneHook;

	// 複数
	public ButtonHook onSelectMultiPeerHook;

	// バーチャルモード
	public ButtonHook onSelectVRHook;

	public void SelectTrain() {
		if(onSelectTrainHook != null) {
			onSelectTrainHook.Invoke();
		}
	}

	public void SelectOne() {
		if(onSelectOneHook != null) {
			onSelectOneHook.Invoke();
		}
	}

	public void SelectMultiPeer() {
		if(onSelectMultiPeerHook != null) {
			onSelectMultiPeerHook.Invoke();
		}
	}

	public void SelectVR() {
		if(onSelectVRHook != null) {
			onSelectVRHook.Invoke();
		}
	}
}
