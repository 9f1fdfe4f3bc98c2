/*
 * Starts a game from the menu. It logs the mode, hero and press, increments the saved play count,
 * hides the main and pre-play menus, spawns the selected hero and shows the tutorial. Boxes are
 * hidden only in mode 3, and microphone input runs only in mode 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Prime31;
using System.Collections.Generic;

public class Btn_select : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
	
	public static int prevFonas=0;

	public void select()
	{

		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add ("Play Mode", ModeSelect.mode + string.Empty);
		dict.Add ("Hero", PlayerPrefs.GetInt("selectedChar") + string.Empty);
		FlurryAnalytics.logEvent("Game details", dict);

		Dictionary<string, string> dict2 = new Dictionary<string, string>();
		dict2.Add ("Button", "Play");
		FlurryAnalytics.logEvent("Button pressed", dict2);
		Sounds.Instance.playSound(0);

		PlayerPrefs.SetInt("plays",PlayerPrefs.GetInt("plays")+1);
		PlayerPrefs.Save();
		References.Instance.MainMenu.SetActive(false);

		

		// selectedChar indexes heroPrefabs directly. The default 0 picks the first prefab, and a
		// saved index past the array's end throws.
		GameObject hero =
			Instantiate(HeroPrefabs.Instance.heroPrefabs[PlayerPrefs.GetInt("selectedChar")], new Vector3(-1.3f,0f,0f), Quaternion.identity);
		hero.GetComponent<HeroControl>().enabled=true;

		References.Instance.Tutorial.SetActive(true);
		References.Instance.PrePlay.SetActive(false);

		// Disabled first so every mode except 1 leaves microphone input off. It is switched back
		// on below only for mode 1.
		References.Instance.Microphone.GetComponent<MicrophoneInput>().enabled=false;

		if(ModeSelect.mode==3)References.Instance.Boxes.SetActive(false);
		else References.Instance.Boxes.SetActive(true);

		if(ModeSelect.mode==1)
		{
			References.Instance.Microphone.GetComponent<MicrophoneInput>().enabled=true;
		}

		// Shared with Btn_retry.retry, which increments it the same way.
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
