/*
 * Handles the restore-purchases button: it plays a click, logs the press to Flurry and then calls
 * Play Game Services authenticate. It uses the same 0.6 and 0.55 press scaling as the purchase
 * buttons.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class restoreInApps : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public void restore() {
        Sounds.Instance.playSound(0);
        Dictionary<string, string> article_params = new Dictionary<string, string>();
        article_params.Add("Button", "Restore purchases");
        Prime31.FlurryAnalytics.logEvent("Button pressed", article_params);

        Prime31.PlayGameServices.authenticate();
    }

    /// <summary>
    /// Non-interactable buttons keep their scale.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
        if (GetComponent<UnityEngine.UI.Button>().interactable) {
            transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        if (GetComponent<UnityEngine.UI.Button>().interactable) {
            transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
        }
    }
}
