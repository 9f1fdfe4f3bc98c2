/*
 * Returns from the game over screen to the main menu and resets everything a run changes: score,
 * game flags, player, aliens, box pair, the visible panels and the scrolling speeds. It expects an
 * object tagged Player to exist, because that object is looked up three times without a null
 * check. The press handlers scale the button only while it is interactable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Btn_backtomenugameover : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void backtomenu()
    {
        Sounds.Instance.playSound(0);
        ScoreManager.score = 0;
        GameOver.gameOver = false;
        // inGameTutorial goes back to true so that boxes and aliens stay still at the start of the
        // next run.
        GameOver.inGameTutorial = true;
        GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(-1.3f, 0f, transform.position.z);
        GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.identity;
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        // The box slider is re-enabled and moved back to the right of the screen only when Boxes
        // is active.
        if (References.Instance.Boxes.activeSelf)
        {
            References.Instance.Boxes.GetComponentInParent<BoxesSlide>().enabled = true;
            References.Instance.Boxes.GetComponentInParent<BoxesSlide>().reposition();
        }
        foreach (GameObject alien in GameObject.FindGameObjectsWithTag("Alien"))
        {
            Destroy(alien);
        }
        References.Instance.InGame.SetActive(false);
        References.Instance.MainMenu.SetActive(true);
        References.Instance.GameOver.SetActive(false);
        // Speeds return to defaultSpeeds entries 0 to 2 for the background and entry 3 for the
        // ground, so every run starts at the same speeds.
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
