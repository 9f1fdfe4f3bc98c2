/*
 * When enabled, shows the stored best score for the current mode. If the run's score beats it, the
 * highscore marker is turned on and the new best is saved under that mode's own key.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighscoreCheck : MonoBehaviour {

    public GameObject highscore;
    public Text best;
    void OnEnable() {
		if (ModeSelect.mode == 0) {
            // The label shows the best from before this run, so only the highscore object signals
            // a new record.
            best.text = "" + PlayerPrefs.GetInt("holdBest");
            // The comparison is strict, so equalling the best does not count, and a score of 0
            // never beats the unset default of 0; modes outside 0 to 3 change nothing.
            if (PlayerPrefs.GetInt("holdBest") < ScoreManager.score) {
                highscore.SetActive(true);
                PlayerPrefs.SetInt("holdBest", ScoreManager.score);
                PlayerPrefs.Save();
            }
            else {
                highscore.SetActive(false);
            }
        }
        else if (ModeSelect.mode == 1) {
            best.text = "" + PlayerPrefs.GetInt("voiceBest");
            if (PlayerPrefs.GetInt("voiceBest") < ScoreManager.score) {
                highscore.SetActive(true);
                PlayerPrefs.SetInt("voiceBest", ScoreManager.score);
                PlayerPrefs.Save();
            }
            else {
                highscore.SetActive(false);
            }
        }
        else if (ModeSelect.mode == 2) {
            best.text = "" + PlayerPrefs.GetInt("tapBest");
            if (PlayerPrefs.GetInt("tapBest") < ScoreManager.score) {
                highscore.SetActive(true);
                PlayerPrefs.SetInt("tapBest", ScoreManager.score);
                PlayerPrefs.Save();
            }
            else {
                highscore.SetActive(false);
            }
        }
        else if (ModeSelect.mode == 3) {
            best.text = "" + PlayerPrefs.GetInt("survivalBest");
            if (PlayerPrefs.GetInt("survivalBest") < ScoreManager.score) {
                highscore.SetActive(true);
                PlayerPrefs.SetInt("survivalBest", ScoreManager.score);
                PlayerPrefs.Save();
            }
            else {
                highscore.SetActive(false);
            }
        }
    }	
}
