/*
 * Shows the chosen game mode by setting this object's Image sprite from modeSprites, indexed by
 * the shared static mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ModeSelect : MonoBehaviour {

    public List<Sprite> modeSprites;
    public static int mode = 0;   //0-hold, 1-voice, 2-tap, 3-survival, 4-trick

	public void UpdateMode () {
        GetComponent<Image>().sprite = modeSprites[mode];
	}
}
