/*
 * Cycles the play mode through 0, 1, 2, 3 and back to 0 on each press, saving it to PlayerPrefs.
 * Awake loads the saved mode into ModeSelect.mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class btn_selectmode : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {


	void Awake()
	{
		// Loaded in Awake so the mode is set before any Start method reads it. A missing key gives
		// mode 0.
		ModeSelect.mode=PlayerPrefs.GetInt("mode");
	}

	public void selectMode()
	{
		Sounds.Instance.playSound(0);
		ModeSelect.mode++;
		// Wraps 3 to 0, so only modes 0 to 3 are stored by this button.
		if(ModeSelect.mode>3)ModeSelect.mode=0;

		PlayerPrefs.SetInt("mode",ModeSelect.mode);
		PlayerPrefs.Save();
		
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
