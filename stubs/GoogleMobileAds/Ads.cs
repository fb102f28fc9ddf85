// Stand-in for the Google Mobile Ads plugin: a load always succeeds and a shown ad prints "[ad] ..." and plays
// to its end at once (reward video: started, rewarded, closed; interstitial: closed). No network.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class BannerView { }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        string unit;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Unlike the real plugin, which fetches an ad and raises OnAdLoaded or OnAdFailedToLoad
        /// later, this stub raises OnAdLoaded at once and never raises the failure event.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            unit = adUnitId;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return unit != null; }

        public void Show()
        {
            if (unit == null) { return; }
            Console.WriteLine("[ad] reward video " + unit);
            unit = null;
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd
    {
        readonly string unit;
        bool loaded;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) { unit = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }

        public void Show()
        {
            if (!loaded) { return; }
            loaded = false;
            Console.WriteLine("[ad] interstitial " + unit);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { loaded = false; }
    }
}
