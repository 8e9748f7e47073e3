using PushSquares;
using UnityEngine;
using Xunit;

public class MenuButtonsTests : GameTest {
	[Fact]
	public void SoundButtonSwapsTheImageAndMutesTheClicks() {
		Assert.Contains("imgSound soundOn #FFFFFF\n", Start());
		// The level click after muting must play no clip.
		Assert.Contains("imgSound soundOff #FFFFFF alpha 0.5\n", Do("BtnSound", "BtnLevelLoad 1"));
		Assert.False(PrefsCenter.IsSoundOn);
		Assert.DoesNotContain("Sound: clip", log.ToString());
		Assert.Contains("imgSound soundOn #FFFFFF\n", Do("BtnSound"));
		Assert.Contains("Sound: clip", log.ToString());
	}

	[Fact]
	public void LeaderboardsAndAchievementsReportTheCompletedLevels() {
		PrefsCenter.LevelsCompleteQTY = 2;
		Start();
		Do("BtnLeaders");
		Assert.Contains("Leaderboard levels_completed: 2\n", log.ToString());
		Assert.Equal(100.0, Social.progress["first_level"]);
		// This makes sure any progress seen next is reported by BtnAchievs itself.
		Social.progress.Clear();
		Do("BtnAchievs");
		// With 2 of 3 levels done, the progress is 66.6…%, so only that prefix is checked.
		Assert.Contains("Achievements: first_level 100%, all_levels 66.6", log.ToString());
	}

	[Fact]
	public void ShareOpensTheShareLink() {
		Start();
		Do("BtnShare");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.pushsquares.game\n", log.ToString());
	}

	[Fact]
	public void ProgressIsKeptWhenTheGameStartsAgain() {
		Start(1);
		// The mute is set after the level choice and must still be kept on the next start.
		Do("LevelComplete", "BtnSelectLevel", "BtnSound");
		string screen = Start();
		Assert.Contains("btnLevelPrefab #4CB24C\n    Text \"1\"\n  BtnLevel1 #FFCC33\n    Text \"2\"\n", screen);
		Assert.Contains("imgSound soundOff #FFFFFF alpha 0.5\n", screen);
		Assert.Equal(1, PrefsCenter.LevelsCompleteQTY);
	}

	[Fact]
	public void TestLevelStartsStraightInThatLevelOnce() {
		Assert.Contains("txtLevel \"LEVEL 3\"", Start(3));
		// The flag is cleared once used, so a later start opens the level choice.
		Assert.False(PrefsCenter.IsTestLevel);
	}
}
