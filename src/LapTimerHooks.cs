/*
 * Empty marker; LapTimerDetails.Show runs SetInit only if the canvas has it.
 */
using UnityEngine;

public class LapTimerHooks : MonoBehaviour {
}
