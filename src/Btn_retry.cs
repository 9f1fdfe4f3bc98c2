/*
 * Restarts a round in place. It logs the mode, hero and press, increments the saved play count,
 * clears score and game-over, and returns the tagged Player to its start pose. It then destroys
 * every Alien and Coin object and swaps the panels back to the tutorial. Mode 3 hides the boxes,
 * and mode 1 re-enables and restarts microphone input.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Prime31;
using System.Collections.Generic;

public class Btn_retry : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
	
	public void retry()
	{

		Dictionary<string, string> dict = new Dictionary<string, string>();
		// Concatenating with string.Empty turns the int values into the string values the
		// dictionary needs.
		dict.Add ("Play Mode", ModeSelect.mode + string.Empty);
		dict.Add ("Hero", PlayerPrefs.GetInt("selectedChar") + string.Empty);
		FlurryAnalytics.logEvent("Game details", dict);

		Dictionary<string, string> dict2 = new Dictionary<string, string>();
		dict2.Add ("Button", "Retry");
		FlurryAnalytics.logEvent("Button pressed", dict2);
		Sounds.Instance.playSound(0);

		// A missing key reads as 0, so the first counted play stores 1.
		PlayerPrefs.SetInt("plays",PlayerPrefs.GetInt("plays")+1);
		PlayerPrefs.Save();

		ScoreManager.score = 0;
		GameOver.gameOver = false;

		GameOver.inGameTutorial = true;
		// The x position matches the spawn point used in Btn_select. If no object is tagged
		// Player, this lookup throws.
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(-1.3f,0f,transform.position.z);
		GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.identity;

		GameObject[] ene = GameObject.FindGameObjectsWithTag("Alien");
		for (int i = 0; i < ene.Length; i++) {
			Destroy(ene[i]);
		}

		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		for (int i = 0; i < coins.Length; i++) {
			Destroy(coins[i]);
		}

		// The slider on the boxes' parent is only re-enabled and repositioned when the boxes are
		// already active. The SetActive call below then decides their visibility by mode.
		if(References.Instance.Boxes.activeSelf)
		{
		References.Instance.Boxes.GetComponentInParent<BoxesSlide>().enabled = true;
		References.Instance.Boxes.GetComponentInParent<BoxesSlide>().reposition();
		}

		if(ModeSelect.mode==3)References.Instance.Boxes.SetActive(false);
		else References.Instance.Boxes.SetActive(true);
		// Init runs before the controller is enabled, so it starts from reset state.
		GameObject.FindGameObjectWithTag("Player").GetComponent<HeroControl>().Init();
		GameObject.FindGameObjectWithTag("Player").GetComponent<HeroControl>().enabled=true;

		References.Instance.InGame.SetActive(false);
		References.Instance.Tutorial.SetActive(true);
		References.Instance.GameOver.SetActive(false);

		// Mode 1 is Voice Mode per the share text, so only there is microphone input re-enabled
		// and restarted.
		if(ModeSelect.mode==1)
		{
			MicrophoneInput.Instance.GetComponent<MicrophoneInput>().enabled=true;
			MicrophoneInput.Instance.Restart();
		}

		// Btn_select.select also increments this static counter, so it rises once per round
		// started either way.
		AdsManager.skaitliukas++;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if(GetComponent<Button>().interactable)
			transform.localScale = new Vector3(0.6f,0.6f,0.6f);
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
		if(GetComponent<Button>().interactable)
			transform.localScale = new Vector3(0.55f,0.55f,0.55f);
	}
}
