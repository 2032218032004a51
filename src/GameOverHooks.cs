/*
 * Empty component that GameOverDetails.Show looks up on its canvas.
 */
using UnityEngine;

public class GameOverHooks : MonoBehaviour {
}
