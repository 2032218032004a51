/*
 * Empty marker component that LoadDetails looks for on its canvas.
 */
using UnityEngine;

public class LoadHooks : MonoBehaviour {
}
