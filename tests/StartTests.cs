/*
 * Checks a new player's first start: the menu panel is shown, the game panel hidden, and coin,
 * skill level and mana are at their starting values.
 */
namespace Tests;

public class StartTests
{
	[Fact]
	public void TheStartLoadsTheGameSceneAndShowsTheMenuWithTheNewPlayersMoney()
	{
		var play = new Play(tutorialDone: false);

		var scenes = Play.Get<sceneManager>();
		var menu = Play.Get<sceneMenu>();
		Assert.True(scenes.panelMenu.activeSelf);
		Assert.False(scenes.panelGame.activeSelf);
		Assert.Equal((0d, 1, 100d), (Play.Cur.coin, Play.Cur.lvSkill1, Play.Cur.mpMax));
		Assert.Equal("0.00", menu.textCoin.text);
		Assert.Equal("0", menu.textRuby.text);
		// The loading line prints the English text of the WARN1 row from Level/Local.
		Assert.Contains("[loading] " + CSVReader.Read("Level/Local").First(r => r["KEY"].ToString() == "WARN1")["EN"], play.Printed);
	}
}
