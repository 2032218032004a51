/*
 * Holds one callback that Back invokes; while it is unset, Back does nothing.
 */
using UnityEngine;

public class BackMenuHooks : MonoBehaviour {

	public delegate void ButtonHook();

	public ButtonHook onBackMenuHook;

	public void Back()
	{
		if (onBackMenuHook != null)
			onBackMenuHook();
	}
}
