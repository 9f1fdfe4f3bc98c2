/*
 * Fills six stat labels from PlayerPrefs each time the panel is enabled; missing keys show 0, the
 * GetInt default.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetupStats : MonoBehaviour {

    public Text classic, voice, tapping, survival, totalScore, totalPlays;

    void OnEnable()
    {
        setupStats();
    }

    private void setupStats()
    {
        // The classic label shows the holdBest key and the tapping label shows tapBest.
        classic.text = string.Empty + PlayerPrefs.GetInt("holdBest");
        voice.text = string.Empty + PlayerPrefs.GetInt("voiceBest");
        tapping.text = string.Empty + PlayerPrefs.GetInt("tapBest");
        survival.text = string.Empty + PlayerPrefs.GetInt("survivalBest");
        totalScore.text = string.Empty + PlayerPrefs.GetInt("totalScore");
        totalPlays.text = string.Empty + PlayerPrefs.GetInt("plays");
    }
}
