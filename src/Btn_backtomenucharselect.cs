/*
 * Closes character selection. It saves the chosen character, makes it the active hero, undoes what
 * Btn_characters did to the background by re-enabling both sliders, and resets their speeds from
 * References.defaultSpeeds. The press handlers scale the button like the other menu buttons.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Btn_backtomenucharselect : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void backtomenu()
    {
        Sounds.Instance.playSound(0);
        // The choice is stored under "selectedChar", the key FlyAnimationUILogo reads when it is
        // enabled; Save writes it out before the main menu is shown.
        PlayerPrefs.SetInt("selectedChar", Scrolling.selected);
        HeroTrigger.hero = Scrolling.selected;
        References.Instance.Fonas.transform.GetChild(0).GetComponent<FonasSlide>().enabled = true;
        References.Instance.Fonas.transform.GetChild(1).GetComponent<GroundSlide>().enabled = true;
        PlayerPrefs.Save();
        References.Instance.MainMenu.SetActive(true);
        References.Instance.CharSelect.SetActive(false);
        References.Instance.CharSelectMenu.SetActive(false);
        // defaultSpeeds entries 0 to 2 go to the background layers and entry 3 goes to the ground,
        // so the array needs at least four entries.
        References.Instance.Fonas.GetComponentInChildren<FonasSlide>().initSpeed(References.Instance.defaultSpeeds[0], References.Instance.defaultSpeeds[1], References.Instance.defaultSpeeds[2]);
        References.Instance.Fonas.GetComponentInChildren<GroundSlide>().initSpeed(References.Instance.defaultSpeeds[3]);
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
