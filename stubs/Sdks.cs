// Stand-ins for the Prime31 (analytics, game services, billing) and Heyzap (ads) SDKs: each call
// prints one line. Billing always answers unpaid; the interstitial shows only after a fetch.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public static class FlurryAnalytics
    {
        public static void startSession(string apiKey, bool enableCrashReporting) => Engine.Log("Flurry startSession");

        public static void setContinueSessionMillis(long milliseconds) => Engine.Log("Flurry setContinueSessionMillis " + milliseconds);

        public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed = false) =>
            Engine.Log("Flurry logEvent " + eventName + ": " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
    }

    /// <summary>Signs in a local player and keeps each leaderboard's best score.</summary>
    public static class PlayGameServices
    {
        static bool signedIn;
        static SortedDictionary<string, long> bests = new SortedDictionary<string, long>();

        public static void authenticate()
        {
            // Sign-in succeeds at once with no account or network; the real plugin signs in
            // through Google Play Games services.
            signedIn = true;
            Engine.Log("PlayGameServices signed in: local player");
        }

        public static bool isSignedIn() => signedIn;

        public static void submitScore(string leaderboardId, long score)
        {
            if (!bests.TryGetValue(leaderboardId, out long best) || score > best) bests[leaderboardId] = score;
            Engine.Log("PlayGameServices submitScore " + leaderboardId + " " + score);
        }

        public static void showLeaderboards() =>
            Engine.Log("PlayGameServices leaderboards: " + string.Join(", ", bests.Select(p => p.Key + "=" + p.Value)));
    }

    public static class GoogleIAB
    {
        public static void init(string publicKey) => Engine.Log("GoogleIAB init");

        /// <summary>
        /// No purchase flow opens and no purchase event is raised; the real plugin starts Google
        /// Play billing.
        /// </summary>
        public static void purchaseProduct(string sku) => Engine.Log("GoogleIAB purchaseProduct " + sku + ": unpaid");
    }

    public class GoogleSkuInfo { }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int options) => Engine.Log("Heyzap start");
    }

    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        static AdDisplayListener listener;
        static bool available;

        public static void SetDisplayListener(AdDisplayListener displayListener)
        {
            listener = displayListener;
            Engine.Log("Heyzap interstitial listener set");
        }

        public static void Fetch()
        {
            available = true;
            Engine.Log("Heyzap interstitial fetched");
        }

        public static bool IsAvailable()
        {
            Engine.Log("Heyzap interstitial available: " + available);
            return available;
        }

        public static void Show()
        {
            Engine.Log("Heyzap interstitial shown");
            if (!available) return;
            available = false;
            listener?.Invoke("show", "");
            listener?.Invoke("hide", "");
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        /// <summary>
        /// The listener is dropped here, so it is never called, unlike in the real SDK.
        /// </summary>
        public static void SetDisplayListener(AdDisplayListener displayListener) => Engine.Log("Heyzap incentivized listener set");
    }

    public static class HZBannerAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        public static void SetDisplayListener(AdDisplayListener displayListener) => Engine.Log("Heyzap banner listener set");
    }
}
