/*
 * Relays in-race controls to delegates set by other code. The accelerator and the brake each have
 * a press method and a release method. The other methods cover auto camera, camera change, the
 * retry menu, disconnection and VR-mode touch. Each method calls its delegate only when it is set
 * and otherwise does nothing.
 */
using UnityEngine;

public class PlayerHooks : MonoBehaviour {
	/// <summary>
	/// One parameterless delegate type serves all nine hooks.
	/// </summary>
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
	public ButtonHook onChangeAutoHook;
	// Change Camera
	public ButtonHook onChangeCameraHook;

	// Show Retry Menu
	public ButtonHook onShowRetryMenuHook;


	// DisConnection
	public ButtonHook onDisConnectionHook;

	// MoveMenu
    public ButtonHook onVrModeTouch;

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
        if(onChangeAutoHook != null) {
            onChangeAutoHook.Invoke();
        }
    }

    public void ChangeCamer() {
        if(onChangeCameraHook != null) {
            onChangeCameraHook.Invoke();
        }
    }

    public void ShowRetryMenu() {
        if(onShowRetryMenuHook != null) {
            onShowRetryMenuHook.Invoke();
        }
    }

    public void DisConnection() {
        if(onDisConnectionHook != null) {
            onDisConnectionHook.Invoke();
        }
    }

    /// <summary>
    /// MoveMenu invokes onVrModeTouch, not a field named for the menu, so a handler for it must be
    /// assigned to that field.
    /// </summary>
    public void MoveMenu() {
        if(onVrModeTouch != null) {
            onVrModeTouch.Invoke();
        }
    }

}
