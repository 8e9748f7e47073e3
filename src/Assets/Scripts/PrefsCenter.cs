/*
 * Typed accessors over PlayerPrefs integer keys for test mode, progress, sound, rate-us status and
 * per-level status; bools store 1 or 0 and enums their integer values. Unset keys read 0, so sound
 * and test mode start off and RateUs starts as NotShownYet.
 */
using UnityEngine;

namespace PushSquares {

	public static class PrefsCenter {

		public enum RateUsStatus { NotShownYet, Later, BannedToShow }

		public static bool IsTestLevel {
			// Any stored value other than 1 reads false.
			get {return PlayerPrefs.GetInt("IsTestLevel") == 1;}
			set {PlayerPrefs.SetInt("IsTestLevel", value ? 1 : 0);}
		}

		public static int TestLevelNumber {
			get {return PlayerPrefs.GetInt("TestLevelNumber");}
			set {PlayerPrefs.SetInt("TestLevelNumber", value);}
		}

		public static int LevelsCompleteQTY {
			get {return PlayerPrefs.GetInt("LevelsCompleteQTY");}
			set {PlayerPrefs.SetInt("LevelsCompleteQTY", value);}
		}

		public static int GameEnterCount {
			get {return PlayerPrefs.GetInt("GameEnterCount");}
			set {PlayerPrefs.SetInt("GameEnterCount", value);}
		}

		public static bool IsSoundOn {
			get {return PlayerPrefs.GetInt("IsSoundOn") == 1;}
			set {PlayerPrefs.SetInt("IsSoundOn", value ? 1 : 0);}
		}

		public static RateUsStatus RateUs {
			get {return (RateUsStatus)PlayerPrefs.GetInt("RateUs");}
			set {PlayerPrefs.SetInt("RateUs", (int)value);}
		}

		public static int LaterRateLevelSaved {
			get {return PlayerPrefs.GetInt("LaterRateLevelSaved");}
			set {PlayerPrefs.SetInt("LaterRateLevelSaved", value);}
		}

		public static BtnChooseLevel.Status GetLevelStatus(int levelNumber) {
			// Each level has its own key, level 3 in "Level3", and an unset key gives Locked
			// rather than 0.
			return (BtnChooseLevel.Status)PlayerPrefs.GetInt("Level" + levelNumber, (int)BtnChooseLevel.Status.Locked);
		}

		public static void SetLevelStatus(int levelNumber, BtnChooseLevel.Status status) {
			PlayerPrefs.SetInt("Level" + levelNumber, (int)status);
		}
	}
}
