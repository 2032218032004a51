using UnityEngine;

using UnityEngine.UI;

public class TextFadeIn : MonoBehaviour
{

    public AudioClip SE1;

    /// <summary>
    /// Called by an animation event. It expects an AudioSource on this object and a
    /// GameController-tagged object carrying StartGame.
    /// </summary>
    private void FadeInText() {
        if (SE1) {
            GetComponent<AudioSource>().PlayOneShot(SE1);
        }

        // The course details are shown only in the menu scene.
        if (GameObject.FindWithTag("GameController").GetComponent<StartGame>().sceneId == Config.sceneType.Menu) {
            transform.FindChild("Name").gameObject.SetActive(true);
            transform.FindChild("Level").gameObject.SetActive(true);
            transform.FindChild("NumLv").gameObject.SetActive(true);
        }
    }
}
