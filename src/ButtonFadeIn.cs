/*
 * Each time the component is enabled, switches on the menus entries one by one, 0.2 seconds apart.
 */
using UnityEngine;
using System.Collections;

public class ButtonFadeIn : MonoBehaviour
{
    public GameObject[] menus;

    private void OnEnable()
    {
        StartCoroutine("Display");
    }

    private IEnumerator Display()
    {
        // Starts at index 1, so the first entry is never activated here.
        for (int i = 1; i < menus.Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            menus[i].SetActive(true);
        }

        yield return null;
    }
}
