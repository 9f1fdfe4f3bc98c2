/*
 * Starts a Google Play in-app purchase for the product id passed to buyInApp, after playing a
 * click and logging the press to Flurry. The pointer handlers scale the button to 0.6 while it is
 * pressed and to 0.55 on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class BuyInApp : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public void buyInApp(string id) {
        Sounds.Instance.playSound(0);
        Dictionary<string, string> article_params = new Dictionary<string, string>();
        article_params.Add("Button", "In-app buy:" + id);
        Prime31.FlurryAnalytics.logEvent("Button pressed", article_params);

        Prime31.GoogleIAB.purchaseProduct(id);
    }

    public void OnPointerDown(PointerEventData eventData) {
        // Non-interactable buttons keep their scale.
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
