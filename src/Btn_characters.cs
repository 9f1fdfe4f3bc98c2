/*
 * Opens character selection from the main menu. It swaps panels, stops both background sliders and
 * pins them at a fixed x so the scenery stands still behind the selector, then logs the press to
 * analytics. Btn_backtomenucharselect re-enables the sliders and restores their speeds.
 */
using Prime31;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Btn_characters : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void characters()
    {
        Sounds.Instance.playSound(0);
        References.Instance.MainMenu.SetActive(false);
        References.Instance.CharSelect.SetActive(true);
        References.Instance.CharSelectMenu.SetActive(true);
        // Child 0 must carry FonasSlide and child 1 must carry GroundSlide, matching the indices
        // used when the selector closes.
        References.Instance.Fonas.transform.GetChild(0).GetComponent<FonasSlide>().enabled = false;
        References.Instance.Fonas.transform.GetChild(1).GetComponent<GroundSlide>().enabled = false;
        // Only x is forced to 3.22; y is kept and z is set to 0.
        References.Instance.Fonas.transform.GetChild(0).localPosition = new Vector3(3.22f, References.Instance.Fonas.transform.GetChild(0).localPosition.y, 0f);
        References.Instance.Fonas.transform.GetChild(1).localPosition = new Vector3(3.22f, References.Instance.Fonas.transform.GetChild(1).localPosition.y, 0f);
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("Button", "Characters");
        // The event name is shared with the other buttons, and the "Button" parameter tells the
        // presses apart.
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
