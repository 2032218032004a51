/*
 * When isSkipCheckGameOver is not set, any collision whose relative speed reaches 100 or more ends
 * the game through GameOverComp on the PlayController-tagged object.
 */
using UnityEngine;

public class ImpactTrain : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (Config.isSkipCheckGameOver) {
            return;
        }

        if (collision.relativeVelocity.magnitude >= 100) {
            GameObject.FindWithTag("PlayController").GetComponent<GameOverComp>().SetGameOver();
        }
    }
}
