/*
 * Empty marker; CreditDetails fills the credits only when it finds this on the canvas.
 */
using UnityEngine;

public class CreditHooks : MonoBehaviour {
}
