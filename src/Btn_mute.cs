/*
 * Switches the saved "mute" preference between 0 and 1 and swaps the button sprite to match,
 * logging each press to Flurry. The pointer handlers shrink the button while it is held and
 * restore it on release.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Prime31;

public class Btn_mute : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
	
	public Sprite muteOn;
	public Sprite muteOff;
	/// <summary>
	/// Cached in Start, so updateMute and toggleMute depend on Start having run first.
	/// </summary>
	Image mute;
	
	// Use this for initialization
	void Start () {
	mute =  GetComponent<Image>();
		updateMute();
	}

	void updateMute()
	{
		// A missing key reads as 0, so a fresh install shows muteOff, and any value above 0 shows
		// muteOn.
		if(PlayerPrefs.GetInt("mute")<=0)mute.sprite = muteOff;
		else mute.sprite = muteOn;
	}


	public void toggleMute()
	{

		Dictionary<string, string> dict = new Dictionary<string, string>();
		Sounds.Instance.playSound(0);
		// Zero or below becomes 1 and anything else becomes 0, so after a press the stored flag
		// only holds 0 or 1.
		if(PlayerPrefs.GetInt("mute")<=0)
		{
			PlayerPrefs.SetInt("mute",1);
			dict.Add ("Button", "Mute OFF");
		}
		else
		{
			PlayerPrefs.SetInt("mute",0);
			dict.Add ("Button", "Mute ON");
		}
		FlurryAnalytics.logEvent("Button pressed", dict);
		// Written to disk before the sprite refresh, so the choice persists even if the app is
		// killed.
		PlayerPrefs.Save();

		updateMute();
	}



	public void OnPointerDown(PointerEventData eventData)
	{
		// Held scale is 0.6 and released scale is 0.55; a non-interactable button keeps its
		// current scale.
		if(GetComponent<Button>().interactable)
			transform.localScale = new Vector3(0.6f,0.6f,0.6f);
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
		if(GetComponent<Button>().interactable)
			transform.localScale = new Vector3(0.55f,0.55f,0.55f);
	}
}
