// Stand-in for the Appodeal ad SDK's Unity API, written from src/Ads.cs: no network and no ads shown.
// Nothing loads before initialize; cache loads an ad at once (its Loaded callback); show of a loaded
// ad calls Shown, then Closed (a rewarded video: Shown, Finished, then Closed(true)) and unloads it.
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int REWARDED_VIDEO = 2;

        static int initializedTypes, loadedTypes;
        static IInterstitialAdListener interstitialListener;
        static IRewardedVideoAdListener rewardedVideoListener;

        /// <summary>The stand-in loads an ad only when it is asked to cache it.</summary>
        public static void setAutoCache(int adTypes, bool autoCache)
        {
        }

        public static void initialize(string appKey, int adTypes, bool hasConsent)
        {
            initializedTypes = adTypes;
        }

        public static void setInterstitialCallbacks(IInterstitialAdListener listener)
        {
            interstitialListener = listener;
        }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewardedVideoListener = listener;
        }

        public static void cache(int adTypes)
        {
            int loading = adTypes & initializedTypes & ~loadedTypes;
            loadedTypes |= loading;
            if ((loading & INTERSTITIAL) != 0)
            {
                interstitialListener?.onInterstitialLoaded(false);
            }
            if ((loading & REWARDED_VIDEO) != 0)
            {
                rewardedVideoListener?.onRewardedVideoLoaded(false);
            }
        }

        public static bool isLoaded(int adType)
        {
            return (loadedTypes & adType) != 0;
        }

        public static bool show(int adType)
        {
            if (!isLoaded(adType))
            {
                return false;
            }
            loadedTypes &= ~adType;
            if (adType == INTERSTITIAL)
            {
                interstitialListener.onInterstitialShown();
                interstitialListener.onInterstitialClosed();
            }
            else
            {
                rewardedVideoListener.onRewardedVideoShown();
                rewardedVideoListener.onRewardedVideoFinished(1, "reward");
                rewardedVideoListener.onRewardedVideoClosed(true);
            }
            return true;
        }

        /// <summary>Host only: the SDK as a new run of the app finds it, not initialized.</summary>
        public static void Reset()
        {
            initializedTypes = loadedTypes = 0;
        }
    }
}
