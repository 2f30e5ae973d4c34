// A plain stand-in for the GoogleMobileAds ad service (GoogleMobileAds.Api): no ad is fetched or
// drawn. A banner keeps whether it is shown; an interstitial is loaded at once and, with nobody to
// close it, closes as soon as it is shown.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class BannerView
	{
		// Every banner made since the last PlayerLoop.Reset.
		public static readonly List<BannerView> made = new List<BannerView>();
		public bool loaded, shown;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { made.Add(this); }
		public void LoadAd(AdRequest request) { loaded = true; }
		public void Show() { shown = true; }
		public void Hide() { shown = false; }
	}

	public class InterstitialAd
	{
		bool loaded;
		public int shows;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Destroy() { loaded = false; }

		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			shows++;
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}
	}

	public class CustomNativeTemplateAd { }
}
