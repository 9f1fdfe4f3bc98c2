/*
 * Opens the social page from a button. It tries the native app link first and falls back to the
 * web page if the app did not leave the foreground within one second. leftApp is shared between
 * the coroutine and OnApplicationPause, and the press handlers scale the button only while it is
 * interactable.
 */
using Prime31;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Btn_Facebook : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool leftApp;

    public void fb()
    {
        Sounds.Instance.playSound(0);
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("Button", "Facebook");
        FlurryAnalytics.logEvent("Button pressed", dictionary, false);
        // Cleared before each attempt so that a pause from an earlier attempt isn't taken as
        // success.
        leftApp = false;
        StartCoroutine("OpenFacebookPage");
    }

    private IEnumerator OpenFacebookPage()
    {
        Application.OpenURL("fb://profile/000000000000000");
        // WaitForSeconds runs on scaled time, so this wait does not end while Time.timeScale is 0.
        yield return new WaitForSeconds(1f);
        if (leftApp)
        {
            leftApp = false;
        }
        else
        {
            Application.OpenURL("https://www.facebook.com/Seltenix?fref=ts");
        }
    }

    /// <summary>
    /// Any pause callback marks that the app lost the foreground, which the coroutine takes to mean
    /// the app link opened.
    /// </summary>
    private void OnApplicationPause()
    {
        leftApp = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (GetComponent<Button>().interactable)
        {
            // A pressed button grows to 0.6 and returns to 0.55 on release; a non-interactable
            // button keeps its scale.
            transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (GetComponent<Button>().interactable)
        {
            transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
        }
    }
}
