using PushSquares;
using Xunit;

public class AfterLevelTests : GameTest {
	[Theory]
	[InlineData("BtnRateYes")]
	[InlineData("BtnRateNo")]
	public void RateDialogAnsweredIsNeverAskedAgain(string answer) {
		Start(1);
		// The first completed level does not ask for a rating. The second does.
		Assert.DoesNotContain("panelRate", Do("LevelComplete"));
		Assert.Contains("panelLevelComplete\n  txtLevelComplete \"LEVEL 2 PASSED\"\n  btnNextLevel\npanelRate\n", Do("BtnNextLevel", "LevelComplete"));
		string screen = Do(answer);
		Assert.Contains("panelLevelComplete\n  txtLevelComplete \"LEVEL 2 PASSED\"", screen);
		Assert.DoesNotContain("panelRate", screen);
		// Only the Yes answer opens the store page.
		Assert.Equal(answer == "BtnRateYes", log.ToString().Contains("OpenURL: https://play.google.com/store/apps/details?id=com.pushsquares.game"));
		Assert.DoesNotContain("panelRate", Do("BtnNextLevel", "LevelComplete"));
	}

	[Fact]
	public void RateLaterAsksAgainAfterLaterGamesCountLevels() {
		Start(2);
		// After Later, the next completion does not ask again. The one after it does.
		Assert.DoesNotContain("panelRate", Do("LevelComplete", "BtnRateLater", "BtnNextLevel", "LevelComplete"));
		Assert.Contains("panelRate", Do("BtnSelectLevel", "BtnLevelLoad 1", "LevelComplete"));
	}

	[Fact]
	public void InterstitialShowsEveryInterAdFreqLevelsWithoutTheRateDialog() {
		// This is set before Start so the new game reads it from the fresh PlayerPrefs.
		PrefsCenter.RateUs = PrefsCenter.RateUsStatus.BannedToShow;
		Start(1);
		// AdsCtrl is a singleton kept across tests, so the count is compared with its value here,
		// not with zero.
		int shown = AdsCtrl.GetInstance().InterstitialsShown;
		Do("LevelComplete");
		Assert.Equal(shown, AdsCtrl.GetInstance().InterstitialsShown);
		Do("BtnNextLevel", "LevelComplete");
		Assert.Equal(shown + 1, AdsCtrl.GetInstance().InterstitialsShown);
	}

	[Fact]
	public void RewardedVideoSkipsTheLevel() {
		Assert.Contains("btnRewVideo", Start(1));
		Assert.Contains("txtLevelComplete \"LEVEL 1 SKIPPED\"", Do("BtnRewVideo"));
		// A skipped level stays unlocked rather than passed, yet it unlocks the next level and
		// counts as complete.
		Assert.Equal(BtnChooseLevel.Status.UnLocked, PrefsCenter.GetLevelStatus(1));
		Assert.Equal(BtnChooseLevel.Status.UnLocked, PrefsCenter.GetLevelStatus(2));
		Assert.Equal(1, PrefsCenter.LevelsCompleteQTY);
	}

	[Fact]
	public void TestersHooksCompleteAtOnceAndShowTheRateDialog() {
		Start(1);
		// Three frames (0.1 s) are enough for the hook.
		Assert.Contains("txtLevelComplete \"LEVEL 1 PASSED\"", game.Do("LevelComplete", 0.1f));
		Assert.Contains("panelRate", Do("RateUsShow"));
	}
}
