/*
 * Relays the two train buttons and OK to the delegates that TrainSelectDetails.Show assigns. Each
 * Select method invokes its delegate and does nothing while the delegate is null.
 */
using UnityEngine;

public class TrainSelectHooks : MonoBehaviour {
	public delegate void ButtonHook();

	// TrainButton
	public ButtonHook onSelectTrainCarHook;

	// TrainButton
	public ButtonHook onSelectTrainDlHook;

	// Ok
	public ButtonHook onSelectOkHook;

        public void SelectTrainCar() {
            if(onSelectTrainCarHook != null) {
                onSelectTrainCarHook.Invoke();
            }
         }

     public void SelectTrainDl() {
            if(onSelectTrainDlHook != null) {
                onSelectTrainDlHook.Invoke();
            }
     }

        public void SelectOk() {
            if(onSelectOkHook != null) {
                onSelectOkHook.Invoke();
            }
        }
}
