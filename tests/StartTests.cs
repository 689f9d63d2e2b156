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
		Assert.Equal(0, Play.Cur.coin);
		Assert.Equal("0.00", menu.textCoin.text);
		Assert.Equal("0", menu.textRuby.text);
		Assert.Contains("[loading] " + CSVReader.Read("Level/Local").First(r => r["KEY"].ToString() == "WARN1")["EN"], play.Printed);
	}
}
