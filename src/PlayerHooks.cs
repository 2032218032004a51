using UnityEngine;

/// <summary>
/// Relays in-race controls. The accelerator and brake come in press and release pairs, so handlers
/// should treat each Up hook as ending the matching press.
/// </summary>
public class PlayerHooks : MonoBehaviour {
	public delegate void ButtonHook();

	// アクセルを踏む
	public ButtonHook onAcceleratorHook;
	// アクセルを放す
	public ButtonHook onAcceleratorUpHook;

	// ブレーキをかける
	public ButtonHook onHitTheBrakesHook;
	// ブレーキを解除
	public ButtonHook onHitTheBrakesUpHook;

	// Auto Camera
	public ButtonHook onChangeAutoHock;
	// Change Camera
	public ButtonHook onChangeCameraHock;

	// Show Retry Menu
	public ButtonHook onShowRetryMenuHock;


	// DisConnection
	public ButtonHook onDisConnectionHock;

	// MoveMenu
    public ButtonHook onVrModeTouch;

    /// <summary>
    /// Fires on press; AcceleratorUp fires on release.
    /// </summary>
    public void Accelerator() {
        if(onAcceleratorHook != null) {
            onAcceleratorHook.Invoke();
        }
    }

    public void AcceleratorUp() {
        if(onAcceleratorUpHook != null) {
            onAcceleratorUpHook.Invoke();
        }
    }

    public void HitTheBrakes() {
        if(onHitTheBrakesHook != null) {
            onHitTheBrakesHook.Invoke();
        }
    }

    public void HitTheBrakesUp() {
        if(onHitTheBrakesUpHook != null) {
            onHitTheBrakesUpHook.Invoke();
        }
    }

    public void ChangeAutoMode() {
        if(onChangeAutoHock != null) {
            onChangeAutoHock.Invoke();
        }
    }

    public void ChangeCamer() {
        if(onChangeCameraHock != null) {
            onChangeCameraHock.Invoke();
        }
    }

    public void ShowRetryMenu() {
        if(onShowRetryMenuHock != null) {
            onShowRetryMenuHock.Invoke();
        }
    }

    public void DisConnection() {
        if(onDisConnectionHock != null) {
            onDisConnectionHock.Invoke();
        }
    }

    /// <summary>
    /// Invokes onVrModeTouch, the VR-mode touch hook.
    /// </summary>
    public void MoveMenu() {
        if(onVrModeTouch != null) {
            onVrModeTouch.Invoke();
        }
    }

}
