// Stand-in for the ad, analytics and in-app purchase SDK. Ads are only named on the console, and
// none shows once ads are removed. The store always answers unpaid.
using UnityEngine;

namespace ConsoliDLL
{
    public interface IGSSInAppPurchases
    {
        void PurchaseSuccessful(string id);
        void PurchaseFailed(string id);
    }

    public static class ConsoliGSSUtills
    {
        public static void showBanner() => Show("banner");

        public static void showAd(int placement) => Show("interstitial " + placement);

        public static void showExitAd() => Show("exit");

        public static void removeAds() => PlayerPrefs.SetInt("RemoveAds", 1);

        public static void logScreen(string screen) => Debug.Log("analytics: " + screen);

        static void Show(string ad)
        {
            if (PlayerPrefs.GetInt("RemoveAds", 0) != 1) Debug.Log("ad: " + ad);
        }
    }

    public static class GSSInAppPurchases
    {
        public static void PurchaseItem(string id, IGSSInAppPurchases listener)
        {
            Debug.Log("store: " + id + " not paid");
            listener.PurchaseFailed(id);
        }
    }
}
