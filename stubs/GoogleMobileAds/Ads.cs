// Stand-in for the Google Mobile Ads plug-in: no ad service is reached; it prints what would happen.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";
		public class Builder {
			public Builder AddTestDevice(string deviceId) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; Console.WriteLine("ad loaded: " + adUnitId); }
		public void Show() { if (loaded) Console.WriteLine("ad shown: " + adUnitId); }
		public void Destroy() { loaded = false; Console.WriteLine("ad destroyed: " + adUnitId); }
	}
}
