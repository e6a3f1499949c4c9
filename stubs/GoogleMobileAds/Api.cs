// Stand-in for the Google Mobile Ads (AdMob) banner: there is no ad service here, so a banner shows no ad
// and only logs that it was requested for that ad unit at that position, and that it was destroyed.
using UnityEngine;

namespace GoogleMobileAds.Api {
	public enum AdPosition { Bottom }

	public class AdSize {
		public static AdSize Banner { get; } = new AdSize ();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class BannerView {
		private string adUnitId;
		private AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
			Debug.Log ("banner requested: ad unit " + adUnitId + " at " + position);
		}

		public void Destroy () {
			Debug.Log ("banner destroyed: ad unit " + adUnitId);
		}
	}
}
