// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): banner, interstitial and
// rewarded video. A request loads the ad at once, unless the ADS_NO_FILL environment variable is
// set, which answers every request with a failed load.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public int nWidth, nHeight;
		public AdSize(int nWidth, int nHeight) { this.nWidth = nWidth; this.nHeight = nHeight; }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}

		internal static bool NoFill() => !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ADS_NO_FILL"));
	}

	public class Reward : EventArgs { }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		public bool bLoaded, bShown;
		public BannerView(string strAdUnitId, AdSize size, AdPosition position) { }
		public void LoadAd(AdRequest request) { bLoaded = !AdRequest.NoFill(); }
		public void Show() { bShown = true; Console.WriteLine("[ads] banner shown"); }
		public void Hide() { bShown = false; }
		public void Destroy() { bShown = false; }
	}

	public class InterstitialAd
	{
		public static int nShown;
		bool bLoaded;
		public InterstitialAd(string strAdUnitId) { }
		public void LoadAd(AdRequest request) { bLoaded = !AdRequest.NoFill(); }
		public void Show()
		{
			if (!bLoaded) return;
			bLoaded = false;
			nShown++;
			Console.WriteLine("[ads] interstitial shown");
		}
		public void Destroy() { bLoaded = false; }
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();
		bool bLoaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public void LoadAd(AdRequest request, string strAdUnitId)
		{
			bLoaded = !AdRequest.NoFill();
			if (bLoaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
			else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
		}

		public bool IsLoaded() { return bLoaded; }

		public void Show()
		{
			if (!bLoaded) return;
			bLoaded = false;
			Console.WriteLine("[ads] rewarded video shown");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, new Reward());
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
