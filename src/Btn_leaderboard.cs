/*
 * Opens the game services leaderboards when the player is signed in and otherwise starts sign-in.
 * Each press is logged to analytics first.
 */
using Prime31;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Btn_leaderboard : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void leaderboard()
    {
        Sounds.Instance.playSound(0);
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("Button", "Leaderboard");
        FlurryAnalytics.logEvent("Button pressed", dictionary, false);
        // A signed-out press only starts authentication; this handler does not open the board
        // after that.
        if (PlayGameServices.isSignedIn())
        {
            PlayGameServices.showLeaderboards();
        }
        else
        {
            PlayGameServices.authenticate();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (GetComponent<Button>().interactable)
        {
            // A pressed button grows to 0.6 and returns to 0.55 on release, only while it is
            // interactable.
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
