/*
 * Wires up the ad, analytics, game-services and billing plugins once at startup, and pauses or
 * resumes the game around interstitial ads. Start registers the three display listeners before
 * starting the ad SDK, then starts sign-in, an analytics session and billing. The interstitial
 * listener changes Time.timeScale, which every script that moves by Time.deltaTime depends on, and
 * hides the loading overlay held by References.
 */
using Heyzap;
using Prime31;
using System.Collections.Generic;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Each event string is matched on its own. "show" freezes the game by setting Time.timeScale
    /// to 0, "hide" and "failed" set it back to 1, and "hide", "click" and "failed" hide the
    /// loading overlay, so a failed ad does not leave the game frozen.
    /// </summary>
    private HZInterstitialAd.AdDisplayListener interstitialListener = new HZInterstitialAd.AdDisplayListener((string adState, string adTag) =>
    {
        if (adState.Equals("show"))
        {
            Time.timeScale = 0f;
        }
        if (adState.Equals("hide"))
        {
            Time.timeScale = 1f;
            References.Instance.loading.SetActive(false);
        }
        if (adState.Equals("click"))
        {
            References.Instance.loading.SetActive(false);
        }
        if (adState.Equals("failed"))
        {
            Time.timeScale = 1f;
            References.Instance.loading.SetActive(false);
        }
        if (adState.Equals("available"))
        {
        }
        if (adState.Equals("fetch_failed"))
        {
        }
        if (adState.Equals("audio_starting"))
        {
        }
        if (adState.Equals("audio_finished"))
        {
        }
    });
    private HZIncentivizedAd.AdDisplayListener incentivizedListener = new HZIncentivizedAd.AdDisplayListener((string adState, string adTag) =>
    {
        if (adState.Equals("show"))
        {
        }
        if (adState.Equals("hide"))
        {
        }
        if (adState.Equals("click"))
        {
        }
        if (adState.Equals("failed"))
        {
        }
        if (adState.Equals("available"))
        {
        }
        if (adState.Equals("fetch_failed"))
        {
        }
        if (adState.Equals("incentivized_result_complete"))
        {
        }
        if (adState.Equals("incentivized_result_incomplete"))
        {
        }
    });
    private HZBannerAd.AdDisplayListener bannerListener = new HZBannerAd.AdDisplayListener((string adState, string adTag) =>
    {
        if (adState == "loaded")
        {
        }
        if (adState == "error")
        {
        }
        if (adState == "click")
        {
        }
    });
    public static List<GoogleSkuInfo> skus;
    public static int skaitliukas = 0;

    private void Awake()
    {
        // Caps rendering at 60 frames per second; it is set in Awake so it is in force before
        // Start methods run.
        Application.targetFrameRate = 60;
    }

    private void Start()
    {
        PlayGameServices.authenticate();
        // The listeners are set before HeyzapAds.Start so they are in place for events the SDK
        // raises once it has started.
        HZInterstitialAd.SetDisplayListener(interstitialListener);
        HZIncentivizedAd.SetDisplayListener(incentivizedListener);
        HZBannerAd.SetDisplayListener(bannerListener);
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
        // With this setting, returning within 5000 ms (5 seconds) of going to the background
        // continues the same analytics session; it is set before startSession so it applies to
        // this session.
        FlurryAnalytics.setContinueSessionMillis(5000L);
        FlurryAnalytics.startSession("YOUR_FLURRY_API_KEY", false);
        string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
        GoogleIAB.init(publicKey);
    }
}
