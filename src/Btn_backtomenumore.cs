/*
 * Backs the settings panel with a microphone sensitivity slider. The stored value is loaded when
 * the panel appears and saved when the player goes back to the main menu.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Btn_backtomenumore : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Slider slider;
    void OnEnable()
    {
        // A missing key reads as 0, so on first use, as for any stored value under 20, the setting
        // becomes 100; a saved value of 15 shows as 100 the next time.
        if(PlayerPrefs.GetFloat("micSensitivity") < 20)
        {
            PlayerPrefs.SetFloat("micSensitivity", 100);
            PlayerPrefs.Save();
        }
        slider.value = PlayerPrefs.GetFloat("micSensitivity");
    }

    public void backtomenu()
    {
        Sounds.Instance.playSound(0);

        // The value is saved before the panel closes so the next OnEnable reads it back.
        PlayerPrefs.SetFloat("micSensitivity", slider.value);
        PlayerPrefs.Save();

        ScoreManager.score = 0;
        GameOver.gameOver = false;
        GameOver.inGameTutorial = true;
        References.Instance.MainMenu.SetActive(true);
        // PrePlay is the panel that Btn_more opens.
        References.Instance.PrePlay.SetActive(false);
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
