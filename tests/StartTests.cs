using System.Linq;
using PushSquares;
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void OpensOnTheLevelChoiceWithOnlyLevelOneUnlocked() {
		string screen = Start();
		Assert.Contains("panelChooseLevel\n  btnLevelPrefab #FFCC33\n    Text \"1\"\n  BtnLevel1 #808080 disabled\n    Text \"2\"\n"
			+ "  BtnLevel2 #808080 disabled\n    Text \"3\"\npanelLine\npanelAchievsLeaders\n", screen);
		Assert.DoesNotContain("panelInGame", screen);
		var buttons = game.Context.Container.Resolve<MenuHandler>().BtnsChooseLvl;
		// The buttons are laid out 120 apart, centred on 0.
		Assert.Equal(new[] {-120f, 0f, 120f}, buttons.Select(btn => btn.AnchorPos.x));
		// Level 3 is locked, so loading it leaves the screen unchanged.
		Assert.Equal(screen, Do("BtnLevelLoad 3"));
	}
}
