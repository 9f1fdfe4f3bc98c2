/*
 * Moves the player character each frame according to ModeSelect.mode and plays out the crash that
 * ends a run. Init picks a new background and passes scroll speeds to the scenery and obstacle
 * scripts. Update then steers the hero by held input in hold and survival modes, or by jump
 * impulses in tap and voice modes; in voice mode MicrophoneInput starts those jumps through
 * triggerJump. A collision sets the shared GameOver.gameOver flag, after which Update bounces the
 * hero down to the floor and finishes the run with score submission, analytics and an optional
 * interstitial.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HeroControl : MonoBehaviour {

    /// <summary>
    /// Hold and survival tuning, read by index: [1] is the smallest speed magnitude allowed, [2]
    /// multiplies and [3] divides the speed, [6] and [7] are its upper and lower clamps, and [4]
    /// sets the survival scoring interval; [0] only seeds tapSpeed.
    /// </summary>
    public List<float> nustatymai;
    /// <summary>
    /// Voice-mode jump tuning: [0] is the impulse set by triggerJump, [1] divides it each rising
    /// frame, [2] multiplies the fall speed each falling frame and [3] caps it; nustatymai2 uses
    /// the same layout for tap mode.
    /// </summary>
    public List<float> nustatymai1;
    public List<float> nustatymai2;

    /// <summary>
    /// Each speed list holds four values: the first three go to FonasSlide.initSpeed, and the
    /// fourth is shared by the ground and the boxes, so obstacles move in step with the floor.
    /// </summary>
    public List<float> speedsHoldSurvival;
    public List<float> speedsVoice;
    public List<float> speedsTap;

    /// <summary>
    /// Signed vertical speed in hundredths of a unit per frame; during play a positive value moves
    /// the hero down, but in the crash sequence a positive value moves it up.
    /// </summary>
    float greitis = 1;
    /// <summary>
    /// Per-frame crash spin in degrees, also added to the leftward drift; it shrinks by 1.03 each
    /// frame and is reset to -3 on landing.
    /// </summary>
    float heroSpin = -3;
    bool mDown = false, tapDown;
    float tapSpeed;

	void Awake(){
		Application.targetFrameRate = 60;
	}

    void Start() {
        VerticalParalax.Instance.player = gameObject;
        tapSpeed = nustatymai[0];
		tapDown = true;
        Init();
    }

	/// <summary>
	/// Set on the first counted collision so later triggers during the crash are ignored; Init
	/// clears it.
	/// </summary>
	bool hit = false;

    /// <summary>
    /// Resets the jump state and hit flag but not greitis, which the landing step resets instead.
    /// </summary>
    public void Init(){

        tapSpeed = nustatymai[0];
        tapDown = true;
        hit = false;

        GameOver.inGameTutorial = true;

        // Rerolls until the index differs from the previous run's, so two runs in a row never
        // share a background; the int overload of Random.Range returns 0, 1 or 2.
        int background;
        do {
            background = Random.Range(0, 3);
        } while (background == Btn_select.prevFonas);

        Btn_select.prevFonas = background;

        foreach (SpriteRenderer s in References.Instance.Fonas.transform.GetChild(0).GetChild(0).GetComponentsInChildren<SpriteRenderer>()){
            s.sprite = References.Instance.background1[background];
        }
        foreach (SpriteRenderer s in References.Instance.Fonas.transform.GetChild(0).GetChild(1).GetComponentsInChildren<SpriteRenderer>()){
            s.sprite = References.Instance.background2[background];
        }
        foreach (SpriteRenderer s in References.Instance.Fonas.transform.GetChild(0).GetChild(2).GetComponentsInChildren<SpriteRenderer>()){
            s.sprite = References.Instance.background3[background];
        }
        foreach (SpriteRenderer s in References.Instance.Fonas.transform.GetChild(1).GetComponentsInChildren<SpriteRenderer>()){
            s.sprite = References.Instance.ground[background];
        }

        if (ModeSelect.mode == 0 || ModeSelect.mode == 3) {
            References.Instance.Fonas.GetComponentInChildren<FonasSlide>().initSpeed(speedsHoldSurvival[0], speedsHoldSurvival[1], speedsHoldSurvival[2]);
            References.Instance.Fonas.GetComponentInChildren<GroundSlide>().initSpeed(speedsHoldSurvival[3]);
            References.Instance.Boxes.GetComponent<BoxesSlide>().speed = speedsHoldSurvival[3];
            References.Instance.Boxes.GetComponent<BoxesSlide>().enabled = true;
            // Survival replaces the box obstacles with three aliens spawned 1, 7 and 13 units past
            // the right screen edge at random heights between -3 and 5.
            if (ModeSelect.mode == 3) {
                References.Instance.Boxes.GetComponent<BoxesSlide>().enabled = false;
                Instantiate(References.Instance.alien, new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x + 1f, Random.Range(-3f, 5f), 0), Quaternion.identity);
                Instantiate(References.Instance.alien, new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x + 7f, Random.Range(-3f, 5f), 0), Quaternion.identity);
                Instantiate(References.Instance.alien, new Vector3(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x + 13f, Random.Range(-3f, 5f), 0), Quaternion.identity);
            }
        } else if (ModeSelect.mode == 1) {
            References.Instance.Fonas.GetComponentInChildren<FonasSlide>().initSpeed(speedsVoice[0], speedsVoice[1], speedsVoice[2]);
            References.Instance.Fonas.GetComponentInChildren<GroundSlide>().initSpeed(speedsVoice[3]);
            References.Instance.Boxes.GetComponent<BoxesSlide>().speed = speedsVoice[3];
            References.Instance.Boxes.GetComponent<BoxesSlide>().enabled = true;
        } else if (ModeSelect.mode == 2) {
            References.Instance.Fonas.GetComponentInChildren<FonasSlide>().initSpeed(speedsTap[0], speedsTap[1], speedsTap[2]);
            References.Instance.Fonas.GetComponentInChildren<GroundSlide>().initSpeed(speedsTap[3]);
            References.Instance.Boxes.GetComponent<BoxesSlide>().speed = speedsTap[3];
            References.Instance.Boxes.GetComponent<BoxesSlide>().enabled = true;
        }
        if (ModeSelect.mode == 3) {
            // Frames per survival point: with nustatymai[4] of 4 this is floor(8 / 4 * 120) = 240
            // frames, four seconds at 60 fps; the modulo in Update needs it to be at least 1.
            formula = Mathf.FloorToInt(8f / nustatymai[4] * 120f);
        }
    }
    
	int laikas;
	int formula;
    
    /// <summary>
    /// Tap mode takes its impulse from nustatymai2 and every other mode from nustatymai1, so calls
    /// from MicrophoneInput get the voice values.
    /// </summary>
    public void triggerJump() {
        if (ModeSelect.mode == 2) {
            tapSpeed = nustatymai2[0];
        }
        else {
            tapSpeed = nustatymai1[0];
        }
        tapDown = true;
    }

    void Update() {
        if (!GameOver.gameOver) {
            // The first press ends the in-game tutorial in every mode but voice, where
            // MicrophoneInput ends it on loud input; mode 4 keeps the InGame panel hidden.
            if (Input.GetMouseButtonDown(0) && GameOver.inGameTutorial) {
                if (ModeSelect.mode != 1) {
                    GameOver.inGameTutorial = false;
                    References.Instance.Tutorial.SetActive(false);
                    References.Instance.nothingHappens.SetActive(false);
                    if (ModeSelect.mode != 4) {
                        References.Instance.InGame.SetActive(true);
                        References.Instance.InGame.transform.GetChild(0).gameObject.SetActive(true);
                    }
                }
            }
            if (!GameOver.inGameTutorial) {
                if (ModeSelect.mode == 2) {
                    if (Input.GetMouseButtonDown(0)) {
                        triggerJump();
                    }
                    // Rising phase: with an impulse of 12 and divisor 1.2 the speed goes 10, 8.33,
                    // 6.94 and so on, and reaches 1 or less after 14 frames. Each of those frames
                    // the hero moves up by speed/100 and is tilted by the same number of degrees.
                    if (tapDown) {
                        tapSpeed = tapSpeed / nustatymai2[1];
                        if (tapSpeed > 1) {
                            transform.position = new Vector2(-1.3f, transform.position.y + tapSpeed / 100);
                            transform.rotation = Quaternion.Euler(0f, 0f, tapSpeed);
                        }
                        else
                            tapDown = false;
                    }
                    else {
                        tapSpeed = tapSpeed * nustatymai2[2];
                        tapSpeed = Mathf.Min(nustatymai2[3], tapSpeed);
                        // eulerAngles.z is reported in the range 0 to 360, so a value above 180
                        // means a downward tilt; subtracting 361 tilts the hero one more degree
                        // down per frame, stopping at -20.
                        if (transform.eulerAngles.z > 180) {
                            transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Max(-20, transform.eulerAngles.z - 360 -1));
                        }
                        else {
                            transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Min(20, transform.eulerAngles.z - 360 -1));
                        }
                        transform.position = new Vector2(-1.3f, transform.position.y - tapSpeed / 100);
                    }
                }
                else if (ModeSelect.mode == 0 || ModeSelect.mode == 3) {
                    // Survival awards one point and plays sound 2 every formula frames; the
                    // on-screen score refreshes only while the InGame panel is active.
                    if (ModeSelect.mode == 3) {
                        laikas++;
                        if (laikas % formula == 0) {
                            Sounds.Instance.playSound(2);
                            ScoreManager.score++;
                            if (References.Instance.InGame.activeSelf) {
                                References.Instance.InGame.GetComponentInChildren<SetupScore>().updateScore();
                            }
                        }
                    }
                    if (Input.GetMouseButton(0)) {
                        mDown = true;
                    }
                    else {
                        mDown = false;
                    }

                    // Released, a falling speed (above the threshold) is multiplied by
                    // nustatymai[2] and a rising one (below minus the threshold) divided by
                    // nustatymai[3]; holding swaps which direction is multiplied and which
                    // divided.
                    if (!mDown) {
                        if (greitis > nustatymai[1]) {
                            greitis = greitis * nustatymai[2];
                        }
                        if (greitis < -nustatymai[1]) {
                            greitis = greitis / nustatymai[3];
                        }
                    }
                    else {
                        if (greitis > nustatymai[1]) {
                            greitis = greitis / nustatymai[3];
                        }
                        if (greitis < -nustatymai[1]) {
                            greitis = greitis * nustatymai[2];
                        }
                    }

                    // A speed that decays into the band between minus and plus the threshold flips
                    // direction. With a threshold of 2, -1.5 becomes 2.1 and 1.5 becomes -2.1; the
                    // second test cannot undo the first because 2.1 is above the threshold.
                    if (greitis >= -nustatymai[1] && greitis <= 0)
                        greitis = nustatymai[1] + 0.1f;
                    if (greitis <= nustatymai[1] && greitis > 0)
                        greitis = -(nustatymai[1] + 0.1f);

                    greitis = Mathf.Max(nustatymai[7], Mathf.Min(greitis, nustatymai[6]));

                    // Height is capped at 5.13, and the tilt is opposite to the speed.
                    transform.position = new Vector2(-1.3f,Mathf.Min(5.13f, transform.position.y - greitis / 100));
                    transform.rotation = Quaternion.Euler(0f, 0f, -greitis * 0.9f);
                }
                else if (ModeSelect.mode == 1) {
                    if (tapDown) {
                        tapSpeed = tapSpeed / nustatymai1[1];
                        if (tapSpeed > 1) {
                            transform.position = new Vector2(-1.3f, transform.position.y + tapSpeed / 100);
                            transform.rotation = Quaternion.Euler(0f, 0f, tapSpeed);
                        }
                        else
                            tapDown = false;
                    }
                    else {
                        tapSpeed = tapSpeed * nustatymai1[2];
                        tapSpeed = Mathf.Min(nustatymai1[3], tapSpeed);
                        if (transform.eulerAngles.z > 180) {
                            transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Max(-20, transform.eulerAngles.z - 360 - 1));
                        }
                        else {
                            transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Min(20, transform.eulerAngles.z - 360 - 1));
                        }
                        transform.position = new Vector2(-1.3f, transform.position.y - tapSpeed / 100);
                    }
                }
            }
        }
        else {
            // Crash bounce, started by a collision setting greitis to 40. While the speed is in
            // (5, 40] the hero rises by greitis/100 and the speed divides by 1.17: 40, 34.19,
            // 29.22 and so on. After 14 rising frames it is 4.44, which turns into a fall of -5.2
            // that grows by 1.17 each frame.
            if (transform.position.y + greitis / 100 > -3.8f) {
                if (greitis <= 40 && greitis > 5) {
                    transform.position += new Vector3(0f, greitis / 100, 0f);
                    greitis = greitis / 1.17f;
                }
                else {
                    greitis = -Mathf.Abs(greitis * 1.17f);
                    transform.position += new Vector3(0f, greitis / 100, 0f);
                }

                // Drift is 0.06 units left on the first frame (0.03 plus the spin of -3
                // hundredths).
                transform.position += new Vector3(-0.03f + heroSpin / 100, 0f, 0f);
                transform.Rotate(new Vector3(0, 0, -heroSpin));
                heroSpin = heroSpin / 1.03f;
            }
            else {
                // On reaching the floor the hero is pinned at y -3.8, the motion state is reset
                // and this component disables itself, so the rest of this block runs once per
                // crash.
                transform.position = new Vector3(transform.position.x, -3.8f, transform.position.z);
                mDown = false;
                greitis = 1;
                heroSpin = -3;
                laikas = 0;
                GetComponent<HeroControl>().enabled = false;
                Dictionary<string, string> article_params = new Dictionary<string, string>();
                if (ModeSelect.mode == 0) {
                    // Only positive scores go to the mode's leaderboard, while the Game Over event
                    // is logged for every run.
                    if (ScoreManager.score > 0) Prime31.PlayGameServices.submitScore("HOLD_LEADERBOARD_ID", ScoreManager.score);
                    article_params.Add("Mode", "Hold");
                    article_params.Add("Score", ScoreManager.score + "");
                }
                else if (ModeSelect.mode == 1) {
                    if (ScoreManager.score > 0) Prime31.PlayGameServices.submitScore("VOICE_LEADERBOARD_ID", ScoreManager.score);
                    article_params.Add("Mode", "Voice");
                    article_params.Add("Score", ScoreManager.score + "");
                }
                else if (ModeSelect.mode == 2) {
                    if (ScoreManager.score > 0) Prime31.PlayGameServices.submitScore("TAP_LEADERBOARD_ID", ScoreManager.score);
                    article_params.Add("Mode", "Tap");
                    article_params.Add("Score", ScoreManager.score + "");
                }
                else if (ModeSelect.mode == 3) {
                    if (ScoreManager.score > 0) Prime31.PlayGameServices.submitScore("SURVIVAL_LEADERBOARD_ID", ScoreManager.score);
                    article_params.Add("Mode", "Survival");
                    article_params.Add("Score", ScoreManager.score + "");
                }
                Prime31.FlurryAnalytics.logEvent("Game Over", article_params);

                References.Instance.GameOver.SetActive(true);
                
                // Once the shared ad counter reaches 5 it is reset on every path. An interstitial
                // shows only when the ads preference is 0 or below and an ad is available;
                // otherwise a fetch is started so that a later game over can show one.
                if (AdsManager.skaitliukas >= 5) {
                    if (PlayerPrefs.GetInt("ads") <= 0) {
                        if (Heyzap.HZInterstitialAd.IsAvailable()) {
                            AdsManager.skaitliukas = 0;
                            References.Instance.loading.SetActive(true);
                            StartCoroutine(showInterstitial());
                        }
                        else {
                            AdsManager.skaitliukas = 0;
                            Heyzap.HZInterstitialAd.Fetch();
                        }
                    }
                    else
                        AdsManager.skaitliukas = 0;
                }

            }
        }
        
    }

    IEnumerator showInterstitial() {
        // Gives the loading overlay a second on screen before the ad appears.
        yield return new WaitForSeconds(1f);
        Heyzap.HZInterstitialAd.Show();
    }

    void OnTriggerEnter2D(Collider2D other) {
        // Boxes, ground and alien triggers end the run the same way; the crash sound plays only if
        // the game was not already over.
        if (!hit) {
            if (other.name == "boxes") {
                other.GetComponentInParent<BoxesSlide>().enabled = false;
                hit = true;
                greitis = 40;
                if (!GameOver.gameOver)
                    Sounds.Instance.playSound(1);
                GameOver.gameOver = true;
            }
            else if (other.name == "ground") {
                hit = true;
                greitis = 40;
                if (!GameOver.gameOver)
                    Sounds.Instance.playSound(1);
                GameOver.gameOver = true;
            }
            else if (other.tag == "Alien") {
                hit = true;
                greitis = 40;
                if (!GameOver.gameOver)
                    Sounds.Instance.playSound(1);
                GameOver.gameOver = true;
            }
            // Voice mode stops the microphone here, and the run's score is added to the stored
            // total before the in-game score display is hidden.
            if (GameOver.gameOver) {
                if (ModeSelect.mode == 1) {
                    MicrophoneInput.Instance.GetComponent<AudioSource>().clip = null;
                    MicrophoneInput.Instance.GetComponent<MicrophoneInput>().enabled = false;
                }
                References.Instance.captureSmallPhoto();
                References.Instance.captureBigPhoto();
                PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + ScoreManager.score);
                PlayerPrefs.Save();
                References.Instance.InGame.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
}
