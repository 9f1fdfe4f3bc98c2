/*
 * Ends a run from the game over screen and returns to the main menu. It resets the score and game
 * flags, destroys the player and all aliens, and moves the box pair back to its starting point.
 */
using UnityEngine;

public class Btn_backtomenu : MonoBehaviour
{
    public void backtomenu()
    {
        Sounds.Instance.playSound(0);
        ScoreManager.score = 0;
        GameOver.gameOver = false;
        GameOver.inGameTutorial = true;
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        References.Instance.MainMenu.SetActive(true);
        if (References.Instance.Boxes.activeSelf)
        {
            // GetComponentInParent also checks Boxes itself. The slider is re-enabled so its
            // Update runs again on the next run.
            References.Instance.Boxes.GetComponentInParent<BoxesSlide>().enabled = true;
            References.Instance.Boxes.GetComponentInParent<BoxesSlide>().reposition();
        }
        foreach (GameObject alien in GameObject.FindGameObjectsWithTag("Alien"))
        {
            Destroy(alien);
        }
        References.Instance.GameOver.SetActive(false);
    }
}
