// Stand-in for the AdMob plugin (GoogleMobileAds.Api), written for this project: no ad network is
// reached. BannerView keeps its loaded and shown state through a client that implements
// IBannerClient; InterstitialAd is loaded after LoadAd, and Show raises OnAdClosed.
using System;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public int Width { get; private set; }
        public int Height { get; private set; }
        public AdSize(int width, int height) { Width = width; Height = height; }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class BannerView
    {
        readonly BannerClient client = new BannerClient();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            ((IBannerClient)client).CreateBannerView(adUnitId, adSize, position);
        }

        public BannerClient Client { get { return client; } }

        public void LoadAd(AdRequest request) { ((IBannerClient)client).LoadAd(request); }
        public void Show() { ((IBannerClient)client).ShowBannerView(); }
        public void Hide() { ((IBannerClient)client).HideBannerView(); }
        public void Destroy() { ((IBannerClient)client).DestroyBannerView(); }
    }

    /// <summary>Holds the banner's state in place of the native view.</summary>
    public class BannerClient : IBannerClient
    {
        public bool Created { get; private set; }
        public bool Loaded { get; private set; }
        public bool Shown { get; private set; }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        void IBannerClient.CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            Created = true;
            Shown = true;
        }

        void IBannerClient.LoadAd(AdRequest request)
        {
            if (!Created) { OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no view" }); return; }
            Loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        void IBannerClient.ShowBannerView()
        {
            if (Created && !Shown) Debug.Log("AdMob banner: shown");
            Shown = Created;
        }

        void IBannerClient.HideBannerView()
        {
            if (Shown) Debug.Log("AdMob banner: hidden");
            Shown = false;
        }

        void IBannerClient.DestroyBannerView()
        {
            Created = Loaded = Shown = false;
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        /// <summary>
        /// LoadAd marks the ad loaded at once and sends no request. In AdMob, IsLoaded turns true
        /// only after an ad has arrived.
        /// </summary>
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        /// <summary>
        /// Show raises OnAdClosed before it returns, with no ad ever on screen. AdMob raises it
        /// only when the user closes the ad.
        /// </summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("AdMob interstitial: shown and closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { loaded = false; }
    }
}
