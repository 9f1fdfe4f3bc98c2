/*
 * Moves this UI element right each frame until its anchored x reaches endX, then snaps it there,
 * enables the parent's eighth child Button, and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseButtonSlide : MonoBehaviour {
	public float endX;
	public float slideSpeed;
	RectTransform rect;

	// Use this for initialization
	void Awake () {
		rect = GetComponent<RectTransform> ();
	}

	// Update is called once per frame
	void Update () {
		if (rect.anchoredPosition.x < endX) {
			rect.anchoredPosition += new Vector2 (slideSpeed * Time.deltaTime, 0);
		} else {
			transform.parent.transform.GetChild (7).GetComponent<Button> ().interactable = true;
			// The last frame's step can overshoot endX, so x is clamped back to it exactly.
			rect.anchoredPosition = new Vector2 (endX, rect.anchoredPosition.y);
			this.GetComponent<CloseButtonSlide> ().enabled = false;
		}
	}
}
