/*
 * Holds static round flags: the sliders stop scrolling while gameOver is true, and Btn_retry
 * resets both flags.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	public static bool inGameTutorial=true;
	
	public static bool gameOver;

	
	void Start () {
	
	}
}
