using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Prime31;

/// <summary>
/// Logs the press, plays the click sound and opens a YouTube channel page. Pointer handlers scale
/// the button while it is held.
/// </summary>
public class Btn_youtube : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {





	public void youtube()
	{


		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add ("Button", "Youtube");
		FlurryAnalytics.logEvent("Button pressed", dict);
		Sounds.Instance.playSound(0);
		// Opened only after the analytics event and sound have been started.
		Application.OpenURL("https://www.youtube.com/user/melnotro"); 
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
