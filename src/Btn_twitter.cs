/*
 * Tries a profile deep link first, then falls back to the web page one second later if the app was
 * not paused in the meantime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Prime31;

public class Btn_twitter : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
	/// <summary>
	/// Set by OnApplicationPause and cleared in tw. If it is still false after the wait, the deep
	/// link did not take the player out of the app.
	/// </summary>
	bool leftApp;
	
	public void tw()
	{
		Sounds.Instance.playSound(0);
		leftApp=false;
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add ("Button", "Twitter");
		FlurryAnalytics.logEvent("Button pressed", dict);
		StartCoroutine("OpenTwitterPage");
	}
	
	IEnumerator OpenTwitterPage()
	{
	
	Application.OpenURL("twitter://user?screen_name=Seltenix"); 
	// The one-second wait gives the deep link time to pause the app. If no pause arrived, the
	// browser fallback opens; otherwise the flag is reset.
	yield return new WaitForSeconds(1);
		if(leftApp==false)Application.OpenURL("https://twitter.com/Seltenix"); 
		else leftApp=false;
	}
	
	void OnApplicationPause()
	{
		leftApp=true;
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
