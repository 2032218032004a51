/*
 * Empty marker component; GameGoalDetails.Show stops before SetInit when the canvas lacks it.
 */
using UnityEngine;

public class GameGoalHooks : MonoBehaviour {
}
