/*
 * Scrolls this object's material texture sideways at velocityKoef units per second and snaps the
 * offset back to zero once it passes 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffsetChange : MonoBehaviour {

    public float velocityKoef = 0.1f;

	void Update () {
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + Time.deltaTime * velocityKoef, 0);
        // Resetting to zero drops any overshoot, so 1.02 becomes 0 rather than 0.02.
        if (GetComponent<Renderer>().material.mainTextureOffset.x > 1)
        {
            GetComponent<Renderer>().material.mainTextureOffset = Vector2.zero;
        }
	}
}
