/*
 * Passes a menu button's id to the handler bound to onSelectMenuHook; with none bound, SelectMenu
 * does nothing.
 */
using UnityEngine;

public class TopHooks : MonoBehaviour
{
	public delegate void ButtonHook (int pMenuId);
	public ButtonHook onSelectMenuHook;
	
	public void SelectMenu (int pMenuId)
	{
		if (onSelectMenuHook != null) {
			onSelectMenuHook (pMenuId);
		}
	}
}
