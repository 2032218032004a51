/*
 * Relays the multiplayer menu's five buttons to delegates, and each Select method invokes its
 * delegate only when it is set. Of the five, MultiPeerMenuDetails.Show assigns only onHostHook and
 * onJoinHostHook.
 */
using UnityEngine;

public class MultiPeerMenuHooks : MonoBehaviour {
	public delegate void ButtonHook();
	public ButtonHook onConnectionHook;
	public ButtonHook onCloseHook;
	public ButtonHook onCompetitionHook;
	public ButtonHook onHostHook;
	public ButtonHook onJoinHostHook;

		public void SelectConnection() {
			if(onConnectionHook != null) {
				onConnectionHook.Invoke();
			}
		}
		public void SelectClose() {
            if(onCloseHook != null) {
                onCloseHook.Invoke();
            }
		}
		public void SelectCompetition() {
            if(onCompetitionHook != null) {
                onCompetitionHook.Invoke();
            }
		}
		public void SelectHost() {
            if(onHostHook != null) {
                onHostHook.Invoke();
            }
		}
		public void SelectJoinHost() {
            if(onJoinHostHook != null) {
                onJoinHostHook.Invoke();
            }
		}

}
