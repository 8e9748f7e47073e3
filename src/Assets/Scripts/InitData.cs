/*
 * The InitData constructor overwrites Ads and Rate from the JSON text asset, so keys must match
 * the field names and absent keys leave defaults; the serializable classes hold the ad toggles and
 * frequency and the rate-us rules.
 */
using System;
using UnityEngine;

namespace PushSquares {

	// *monetization and rate settings, read from Resources/InitData.json
	public class InitData {

		public AdsData Ads;
		public RateData Rate;

		public InitData() {
			// A missing asset makes Load return null and reading .text throw.
			JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("InitData").text, this);
		}
	}

	[Serializable]
	public class AdsData {
		public bool isAdmobEnabled;
		[Tooltip("An interstitial after each 'interAdFreq' completed levels")]
		public int interAdFreq;
		public bool isUnityEnabled;
	}

	[Serializable]
	public class RateData {
		public bool isEnabled;
		[Tooltip("The level, after which 'rate us' is shown first")]
		public int afterLevel;
		[Tooltip("Completed levels, after which 'rate us' is shown again, when 'later' was chosen")]
		public int laterGamesCount;
		[Tooltip("Store page, which 'rate yes' opens")]
		public string storeUrl;
	}
}
