using PushSquares;
using Xunit;

public class PlayTests : GameTest {
	[Fact]
	public void ChoosingALevelShowsItsNumberThenItsField() {
		Start();
		// After 15 frames the pre-game panel is still up. The field shows two seconds later.
		Assert.Contains("panelPreInGame\n  txtLevelNumber \"LEVEL 1\"\n", game.Do("BtnLevelLoad 1", 0.5f));
		string screen = Do("");
		Assert.Contains("panelInGame\n  txtLevel \"LEVEL 1\"\n", screen);
		Assert.Contains("Square (0,0) #E53935 Up\nTarget (0,2) #E53935\n", screen);
	}

	[Fact]
	public void ClickPushesASquareAndStepBackPutsItBack() {
		Start(1);
		// The click hits no square, so nothing moves and step-back stays dimmed at alpha 0.3.
		string screen = Do("click 3 3");
		Assert.Contains("imgStepBack #FFFFFF alpha 0.3\n", screen);
		Assert.Contains("Square (0,0)", screen);
		// The click pushes the square at (0,0) one cell up, to (0,1).
		screen = Do("click 0 0");
		Assert.Contains("imgStepBack #FFFFFF\n", screen);
		Assert.Contains("Square (0,1) #E53935 Up", screen);
		screen = Do("BtnStepBack");
		Assert.Contains("Square (0,0) #E53935 Up", screen);
		Assert.Contains("imgStepBack #FFFFFF alpha 0.3\n", screen);
		// A step back with no steps left changes nothing.
		Assert.Equal(screen, Do("BtnStepBack"));
	}

	[Fact]
	public void RestartLaysTheLevelOutAnewAndClearsTheSteps() {
		Start(1);
		string screen = Do("click 0 0", "BtnRestart");
		Assert.Contains("Square (0,0) #E53935 Up", screen);
		Assert.Contains("imgStepBack #FFFFFF alpha 0.3\n", screen);
		// Restart cleared the steps, so step-back leaves the square where it is.
		Assert.Contains("Square (0,0)", Do("BtnStepBack"));
	}

	[Fact]
	public void TransparencyTogglesTheSquaresAlpha() {
		Start(1);
		string screen = Do("BtnTransparentMaker");
		Assert.Contains("imgTrnMaker #FFFFFF alpha 0.5\n", screen);
		Assert.Contains("Square (0,0) #E53935 alpha 0.4 Up", screen);
		screen = Do("BtnTransparentMaker");
		Assert.Contains("imgTrnMaker #FFFFFF\n", screen);
		Assert.Contains("Square (0,0) #E53935 Up", screen);
	}

	[Fact]
	public void HomeGoesBackToTheLevelChoice() {
		Start(1);
		string screen = Do("BtnHome");
		Assert.Contains("panelChooseLevel", screen);
		Assert.DoesNotContain("panelInGame", screen);
	}

	[Fact]
	public void CompletingALevelPassesItAndUnlocksTheNext() {
		Start(1);
		Do("click 0 0");
		// Half a second after the last push the complete panel is not shown yet.
		Assert.DoesNotContain("panelLevelComplete", game.Do("click 0 1", 0.5f));
		string screen = Do("");
		Assert.Contains("panelLevelComplete\n  txtLevelComplete \"LEVEL 1 PASSED\"\n  btnNextLevel\n", screen);
		Assert.Equal(1, PrefsCenter.LevelsCompleteQTY);
		screen = Do("BtnSelectLevel");
		// Passed is #4CB24C, unlocked #FFCC33, and locked #808080 and disabled.
		Assert.Contains("btnLevelPrefab #4CB24C\n    Text \"1\"\n  BtnLevel1 #FFCC33\n    Text \"2\"\n  BtnLevel2 #808080 disabled", screen);
		Assert.Contains("txtLevel \"LEVEL 2\"", Do("BtnLevelLoad 2"));
	}

	[Fact]
	public void NextLevelPlaysTheFollowingOneAndIsHiddenOnTheLast() {
		Start(1);
		Assert.Contains("txtLevel \"LEVEL 2\"", Do("click 0 0", "click 0 1", "BtnNextLevel"));
		// Level 3 is the last, so it shows no next-level button.
		Start(3);
		// the row of three squares is pushed, each keeping its direction
		Assert.Contains("Square (1,0) #E53935 Right\nSquare (2,0) #43A047 Up\nSquare (3,0) #1E88E5 Right\n", Do("click 0 0"));
		string screen = Do("click 2 0", "click 1 0", "click 2 0");
		Assert.Contains("txtLevelComplete \"LEVEL 3 PASSED\"", screen);
		Assert.DoesNotContain("btnNextLevel", screen);
	}

	[Fact]
	public void NoCompletionWhileATargetHoldsASquareOfAnotherColour() {
		Start(2);
		string screen = Do("click 1 0", "click 0 1");
		// Both targets hold a square, but each has the other's colour.
		Assert.Contains("Square (1,1) #E53935 Right\nSquare (2,1) #1E88E5 Up\nTarget (2,1) #E53935\nTarget (1,1) #1E88E5\n", screen);
		Assert.DoesNotContain("panelLevelComplete", screen);
		Assert.Equal(0, PrefsCenter.LevelsCompleteQTY);
	}
}
