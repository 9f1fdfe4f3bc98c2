/*
 * Plays the click sound, hides the main menu, shows the statistics panel and logs the press.
 * Pointer handlers scale the button while it is held.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Prime31;
using System.Collections.Generic;

public class Btn_statistics : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
	
	public void stats()
	{
		
		Sounds.Instance.playSound(0);
		

		References.Instance.MainMenu.SetActive(false);
		// MainMenu is hidden before Statistics is shown, so only one panel is visible afterwards.
		References.Instance.Statistics.SetActive(true);
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add ("Button", "Statistics");
		FlurryAnalytics.logEvent("Button pressed", dict);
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
