/*
 * Shares a score message and an image through the Android share sheet. share logs the press, asks
 * References to save the screen and starts shareImage. shareImage builds mode-specific text, waits
 * for the end of the frame and sends an ACTION_SEND intent. The intent carries the text and a file
 * URI pointing to Ironpants.png in persistentDataPath.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;
using System.Collections.Generic;
using Prime31;

public class Btn_sharePhoto : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
	






	public void share()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add ("Button", "Share Photo");
		FlurryAnalytics.logEvent("Button pressed", dict);
		Sounds.Instance.playSound(0);

		// The intent only references a file path, so the screen must be saved before the chooser
		// opens.
		References.Instance.saveScreen();
		// Started by name, so renaming shareImage gives no compile error and the coroutine simply
		// does not start.
		StartCoroutine("shareImage");
	}

	

	IEnumerator shareImage()
	{
		string shareText = string.Empty;

		// Modes 0 to 3 map to Classic, Voice, Tapping and Survival. Any other mode leaves
		// shareText empty.
		if(ModeSelect.mode==0)shareText = "OMG! My Ironpants score in Classic Mode is: "+ScoreManager.score +" https://play.google.com/store/apps/details?id=melnotro.ironpants ";
			else if(ModeSelect.mode==1)shareText = "OMG! My Ironpants score in Voice Mode is: "+ScoreManager.score +" https://play.google.com/store/apps/details?id=melnotro.ironpants ";
			else if(ModeSelect.mode==2)shareText = "OMG! My Ironpants score in Tapping Mode is: "+ScoreManager.score +" https://play.google.com/store/apps/details?id=melnotro.ironpants ";
			else if(ModeSelect.mode==3)shareText = "OMG! My Ironpants score in Survival Mode is: "+ScoreManager.score +" https://play.google.com/store/apps/details?id=melnotro.ironpants ";


		yield return new WaitForEndOfFrame();
		string filename = "Ironpants.png";
		string pathToImage = Path.Combine( Application.persistentDataPath, filename );
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + pathToImage);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
		// The wildcard MIME type lets the chooser list apps for both the text and the attached
		// stream.
		intentObject.Call<AndroidJavaObject>("setType", "*/*");
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"); 
		// createChooser shows the system picker with the given title every time, rather than
		// reusing a default app.
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "SHARE!");
		currentActivity.Call("startActivity", jChooser);
	}


	/// <summary>
	/// This button uses larger scales: 0.7 while held and 0.6 when released.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
		if(GetComponent<Button>().interactable)
			transform.localScale = new Vector3(0.7f,0.7f,0.7f);
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
		if(GetComponent<Button>().interactable)
			transform.localScale = new Vector3(0.6f,0.6f,0.6f);
	}
}
