/*
 * Turns microphone volume into jumps for voice mode. It records into its own AudioSource, averages
 * the samples being played each frame and calls HeroControl.triggerJump when the level is high
 * enough, then pauses briefly before the next jump can fire.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class MicrophoneInput : MonoBehaviour {

    public Slider slider;
    float sensitivity;
    public static MicrophoneInput Instance { get; private set; }
    void Awake() {
        Instance = this;
    }
	void OnEnable () {
        Restart();
    }

    bool count = false;
    float counter = 0;
    bool react = true;

    public void Restart() {
        count = false;
        counter = 0;
        react = true;
        // A stored sensitivity below 20 is replaced by 100; this includes an unset value, which
        // reads as 0.
        if (PlayerPrefs.GetFloat("micSensitivity") < 20) {
            PlayerPrefs.SetFloat("micSensitivity", 100);
            PlayerPrefs.Save();
        }
        sensitivity = PlayerPrefs.GetFloat("micSensitivity");
        heroControl = GameObject.FindGameObjectWithTag("Player").GetComponent<HeroControl>();
        // Records a looping one-second clip at 44100 Hz from the default device, needing an object
        // tagged Player with HeroControl; playback waits until recording has moved past position
        // 0, unless recording did not start (no microphone, or no permission).
        GetComponent<AudioSource>().clip = Microphone.Start(null, true, 1, 44100);
        GetComponent<AudioSource>().loop = true;
        while (Microphone.IsRecording(null) && Microphone.GetPosition(null) <= 0) { }
        GetComponent<AudioSource>().Play();
    }

    public float loudness;
    HeroControl heroControl;

    void Update(){
        loudness = GetAveragedVolume() * sensitivity;

        // With sensitivity 100, a mean absolute sample of 0.05 gives loudness 5, the threshold;
        // the first such input also ends the tutorial.
        if (loudness >= 5) {
            if (References.Instance.Tutorial.activeSelf) {
                References.Instance.InGame.SetActive(true);
                References.Instance.InGame.transform.GetChild(0).gameObject.SetActive(true);
                References.Instance.Tutorial.SetActive(false);
                References.Instance.nothingHappens.SetActive(false);
                GameOver.inGameTutorial = false;
            }
            if(react){
                react = false;
                count = true;
                heroControl.triggerJump();
            }
        }
        // After a jump, react stays false for 0.22 s, so jumps fire at most once per 0.22 s.
        if (count) {
            counter += Time.deltaTime;
            if (counter >= 0.22f) {
                counter = 0;
                count = false;
                react = true;
            }
        }
    }
	
    float GetAveragedVolume() {
        float[] data = new float[256];
        float sum = 0;
        GetComponent<AudioSource>().GetOutputData(data, 0);
        foreach (float s in data) {
            sum += Mathf.Abs(s);
        }
        return sum / data.Length;
    }
}
