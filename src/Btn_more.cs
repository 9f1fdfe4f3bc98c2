/*
 * Switches from the main menu to the PrePlay panel and logs the press; Btn_backtomenumore switches
 * back. The press handlers scale the button only while it is interactable.
 */
using Prime31;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Btn_more : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// play only swaps panels and logs the press; it touches no run state such as score or game
    /// flags.
    /// </summary>
    public void play()
    {
        Sounds.Instance.playSound(0);
        References.Instance.MainMenu.SetActive(false);
        References.Instance.PrePlay.SetActive(true);
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("Button", "More");
        FlurryAnalytics.logEvent("Button pressed", dictionary, false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (GetComponent<Button>().interactable)
        {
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
