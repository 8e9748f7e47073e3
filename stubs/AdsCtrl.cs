// Stand-in for the ad networks (AdMob interstitials, Unity Ads rewarded video): no ad is loaded or shown;
// an interstitial is printed and counted, and the rewarded video is always ready and watched to the end.
using System;
using UnityEngine;

namespace PushSquares {

	public class AdsCtrl {

		private static AdsCtrl instance;

		public static event Action OnRewVideoFinished;

		public static AdsCtrl GetInstance() {
			return instance ?? (instance = new AdsCtrl());
		}

		public int InterstitialsShown {get; private set;}

		public void InitAdmob(InitData initData) {
			Debug.Log("AdMob initialized, an interstitial each " + initData.Ads.interAdFreq + " levels");
		}

		public void AdmobShowinterstitial() {
			InterstitialsShown++;
			Debug.Log("Interstitial ad shown (" + InterstitialsShown + ")");
		}

		public bool IsUnityAdsReady() {
			return true;
		}

		public void RewardedVideo() {
			Debug.Log("Rewarded video watched to the end");
			OnRewVideoFinished?.Invoke();
		}
	}
}
