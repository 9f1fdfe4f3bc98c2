/*
 * Handles the button shown when voice input gets no response. It logs an analytics event, then
 * ends the current run. It destroys the player, hides the in-game, tutorial and game-over panels
 * and shows pre-play. It also restores the background and ground scroll speeds from
 * References.defaultSpeeds.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class QuitVoice : MonoBehaviour {

    public void quit_Voice()
    {
        Dictionary<string, string> parms = new Dictionary<string, string>();
        parms.Add("Button", "Nothing happens");
        FlurryAnalytics.logEvent("Button pressed", parms, false);

        References.Instance.nothingHappens.SetActive(false);
        GameOver.inGameTutorial = true;
        References.Instance.Tutorial.SetActive(false);
        GameOver.gameOver = false;
        // The player's position and rotation are reset just before the same object is passed to
        // Destroy.
        GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(-1.3f, 0, transform.position.z);
        GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.identity;
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        References.Instance.InGame.SetActive(false);
        References.Instance.PrePlay.SetActive(true);
        References.Instance.GameOver.SetActive(false);
        // Entries 0 to 2 of defaultSpeeds go to FonasSlide and entry 3 goes to GroundSlide, so the
        // list needs at least four values.
        References.Instance.Fonas.GetComponentInChildren<FonasSlide>().initSpeed(References.Instance.defaultSpeeds[0], References.Instance.defaultSpeeds[1], References.Instance.defaultSpeeds[2]);
        References.Instance.Fonas.GetComponentInChildren<GroundSlide>().initSpeed(References.Instance.defaultSpeeds[3]);
    }
}
