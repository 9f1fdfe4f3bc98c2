/*
 * Blinks every Image and Text under this object: they are shown for blinkSpeed seconds, hidden for
 * the next blinkSpeed seconds, and then the cycle restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighscoreBlink : MonoBehaviour {

	public float blinkSpeed;
	float timer = 0;
	bool toggle = false;

	void Start () {
	
	}
	
	void Update () {
		timer += Time.deltaTime;

		if(timer < blinkSpeed){
			// The toggle flag limits each show or hide pass to once per phase; with blinkSpeed 0.5
			// the children hide at 0.5 s and reappear at 1 s.
			if(!toggle){
				toggle = true;
				foreach(Image i in GetComponentsInChildren<Image>()){
					i.enabled = true;
				}
				foreach(Text t in GetComponentsInChildren<Text>()){
					t.enabled = true;
				}
			}
		}
		else{
			if(toggle){
				toggle = false;
				foreach(Image i in GetComponentsInChildren<Image>()){
					i.enabled = false;
				}
				foreach(Text t in GetComponentsInChildren<Text>()){
					t.enabled = false;
				}
			}
		}
		if(timer >= 2*blinkSpeed){
			timer = 0;
			toggle = false;
			foreach(Image i in GetComponentsInChildren<Image>()){
				i.enabled = true;
			}
			foreach(Text t in GetComponentsInChildren<Text>()){
				t.enabled = true;
			}
		}
	}
}
