/*
 * Closes the statistics panel and returns to the main menu, resetting the score and game flags on
 * the way; the press handlers scale the button only while it is interactable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Btn_backtomenustats : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void backtomenu()
    {
        Sounds.Instance.playSound(0);
        // Same reset as the other back buttons: score 0, not game over, tutorial on.
        ScoreManager.score = 0;
        GameOver.gameOver = false;
        GameOver.inGameTutorial = true;
        References.Instance.MainMenu.SetActive(true);
        References.Instance.Statistics.SetActive(false);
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
