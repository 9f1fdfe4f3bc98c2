/*
 * Logs the press, plays the click sound and opens the app's store page through a market: URL.
 * Pointer handlers scale the button for press feedback.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Prime31;

public class Btn_rate : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
	






	public void rate()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add ("Button", "Rate");
		FlurryAnalytics.logEvent("Button pressed", dict);
		Sounds.Instance.playSound(0);
		// A market: URL only opens if an app on the device handles that scheme.
		Application.OpenURL("market://details?id=air.melnotro.ironpants"); 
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
