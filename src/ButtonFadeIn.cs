using UnityEngine;
using System.Collections;

public class ButtonFadeIn : MonoBehaviour
{
    public GameObject[] menus;

    public ButtonFadeIn()
    {

    }

    private void OnEnable()
    {
        StartCoroutine("Display");
    }

    private IEnumerator Display()
    {
        // Index 0 is never activated here; each later entry appears 0.2 seconds after the previous
        // one.
        for (int i = 1; i < menus.Length; i++)
        {
            //check if we are in the cutscene, don't want to display the lead button just in case
            //a cutscene is skipped.
            if (GameObject.FindWithTag("GameController").GetComponent<StartGame>().sceneId == StartGame.Sequence.CUTSCENE &&
                i == 2)//declaration of lead
            {
                // Skipping before the wait means the hidden button adds no delay.
                continue;
            }

            yield return new WaitForSeconds(0.2f);
            menus[i].SetActive(true);
        }

        yield return null;
    }
}
