/*
 * Shows the wait panel and hand image two seconds after the object starts, through a coroutine
 * launched from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WaitForpanel : MonoBehaviour
{
    public Image PaneWait,HandWait;
    void Start()
    {
        StartCoroutine(ClosePanelWait());
    }

    public IEnumerator ClosePanelWait()
    {
        yield return new WaitForSeconds(2.0f);
        PaneWait.gameObject.SetActive(true);
        HandWait.gameObject.SetActive(true);
    }

}
