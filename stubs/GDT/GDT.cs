// Stand-in for the GDT rewarded-video ad SDK (not the SDK): no network and no ads. A load after
// Init with a placement id succeeds at once, and a show plays through every event in order.
using System.Collections.Generic;

namespace Tencent.GDT
{
    public static class GDTSDKManager
    {
        internal static string appId;

        public static void Init(string appId)
        {
            GDTSDKManager.appId = appId;
        }
    }

    public interface IRewardVideoAdListener
    {
        void OnAdLoaded();
        void OnVideoCached();
        void OnAdShown();
        void OnAdExposured();
        void OnRewarded(Dictionary<string, string> rewardData);
        void OnAdClicked();
        void OnVideoCompleted();
        void OnAdClosed();
        void OnError(AdError error);
    }

    public class AdError
    {
        readonly int code;
        readonly string message;

        public AdError(int code, string message)
        {
            this.code = code;
            this.message = message;
        }

        public int GetErrorCode() { return code; }
        public string GetErrorMsg() { return message; }
    }

    public class RewardVideoAd
    {
        readonly string placementId;
        IRewardVideoAdListener listener;
        bool muted;
        bool loaded;

        public RewardVideoAd(string placementId)
        {
            this.placementId = placementId;
        }

        public void SetListener(IRewardVideoAdListener listener) { this.listener = listener; }
        public void SetVideoMuted(bool muted) { this.muted = muted; }

        public void LoadAd()
        {
            if (string.IsNullOrEmpty(GDTSDKManager.appId))
            {
                listener.OnError(new AdError(4001, "SDK not initialized"));
            }
            else if (string.IsNullOrEmpty(placementId))
            {
                listener.OnError(new AdError(4002, "placement id is empty"));
            }
            else
            {
                loaded = true;
                listener.OnAdLoaded();
                listener.OnVideoCached();
            }
        }

        public void ShowAD()
        {
            if (!loaded)
            {
                listener.OnError(new AdError(4003, "ad not loaded"));
                return;
            }
            loaded = false;
            listener.OnAdShown();
            listener.OnAdExposured();
            listener.OnVideoCompleted();
            listener.OnRewarded(new Dictionary<string, string> { { "appId", GDTSDKManager.appId }, { "placementId", placementId }, { "muted", muted.ToString() } });
            listener.OnAdClosed();
        }

        // No ad was bid on, so the price is unknown.
        public int GetECPM() { return -1; }
        public string GetECPMLevel() { return ""; }
    }
}
