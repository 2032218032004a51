/*
 * Holds one callback that Back invokes, only when it is set.
 */
using UnityEngine;

public class BackTopHooks : MonoBehaviour {

	public delegate void ButtonHook();

	public ButtonHook onBackTopHook;

	public void Back()
	{
        if (onBackTopHook != null)
            onBackTopHook();
    }
}
