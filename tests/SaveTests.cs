namespace Tests;

public class SaveTests
{
	[Fact]
	public void SaveThenLoadGivesBackTheSavedGame()
	{
		var play = new Play();
		Play.Cur.coin = 12345;
		Play.Cur.ruby = 77;
		Play.Cur.lvSkill3 = 4;
		DataManager.saveData(true);
		Play.Cur.coin = 0;
		Play.Cur.lvSkill3 = 0;

		Play.Get<DataManager>().loadData();

		Assert.Equal(12345, Play.Cur.coin);
		Assert.Equal(77, Play.Cur.ruby);
		Assert.Equal(4, Play.Get<DataManager>().getSkillLv(2));
	}
}
