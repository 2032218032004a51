/*
 * Relays the retry and menu buttons to onRetryHook and onMenuHook, skipping either call while its
 * delegate is null.
 */
using UnityEngine;

public class RetryHooks : MonoBehaviour {
	public delegate void ButtonHook();

	// Retry
	public ButtonHook onRetryHook;

	// Menu
	public ButtonHook onMenuHook;

    public void Retry() {
			if(onRetryHook != null) {
				onRetryHook.Invoke();
			}
	}

 	public void Menu() {
			if(onMenuHook != null) {
				onMenuHook.Invoke();
			}
	}
}
