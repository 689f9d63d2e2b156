/*
 * Drives the boss, arena and hero challenges through the menu's own click handlers and checks the
 * saved game data and menu texts that result. Each test builds a new Play, so Cur is that
 * session's game data. Until steps the game one frame at a time. WinAndCollect is the shared
 * ending: it waits for the game to leave the menu, taps until the reward popup shows, confirms it,
 * and waits to be back in the menu. The counters are read after that return, so they show what the
 * game wrote when the challenge finished.
 */
namespace Tests;

/// <summary>The boss, arena and hero challenges, started from the menu as the player does.</summary>
public class ChallengeTests
{
	static DataManager.GameData Cur => Play.Cur;

	/// <summary>Runs frames until the condition holds (at most max frames); true if it did.</summary>
	static bool Until(Play play, Func<bool> done, int max = 1500)
	{
		// The condition is checked before each frame, so one that already holds costs no frames;
		// after max single frames, the result is the last check.
		for (int i = 0; i < max && !done(); i++)
			play.Run("frames 1");
		return done();
	}

	/// <summary>
	/// An active menu panel is the only sign these tests use for being in the menu, both when
	/// leaving it and when returning.
	/// </summary>
	static bool InMenu() => Play.Get<sceneManager>().panelMenu.activeSelf;

	/// <summary>Plays the started challenge to the end: the teacher (a level-1 player's help) and a
	/// few taps kill it, the reward popup's OK is tapped once it shows, and the fade returns to the menu.</summary>
	static void WinAndCollect(Play play)
	{
		var game = Play.Get<sceneGame>();
		// Waits for the game scene first; without this, the tap loop below would start while the
		// menu is still showing.
		Assert.True(Until(play, () => !InMenu()));
		// Taps the screen centre once per frame while the game is not paused, until the reward
		// popup is active; Until's 1500-frame limit bounds a fight that never ends.
		Assert.True(Until(play, () => { if (!GameManager.isPause) play.Run("tap 360 640"); return game.popupGameReward.activeSelf; }), "no reward popup");
		play.Run("click sceneGame.onClickPopupGameRewardOk");
		Assert.True(Until(play, InMenu), "not back in the menu");
	}

	[Fact]
	public void BossWinGivesBossPointsAndRuby()
	{
		var play = new Play();
		play.Run("click sceneMenu.onClickMenuBoss", "click sceneMenu.onClickPopupBossStart");
		// Starting the boss fight puts the boss try counter at 1.
		Assert.Equal(1, Cur.tryCntBoss);
		// The dragon appears only after frames have run, so the unit list is empty until then.
		Assert.True(Until(play, () => Play.Get<UnitManager>().m_arrUnitList.Count > 0));
		var dragon = Play.Get<UnitManager>().m_arrUnitList[0];
		Assert.True(dragon.m_bDragonBoss);
		Assert.Equal(LevelManager.instance.getDragonHP(0), dragon.m_maxHP);
		Assert.InRange(Cur.timeBoss, 1f, LevelManager.instance.BOSS_TIME_LIMIT); // the try timer started

		WinAndCollect(play);

		// After one win, the boss point, win count, current stage and maximum stage are each 1.
		Assert.Equal((1, 1, 1, 1), (Cur.bossPoint, Cur.winCntBoss, Cur.bossCur, Cur.bossMax));
		Assert.True(Cur.ruby >= 10);
		play.Run("click sceneMenu.onClickMenuBoss");
		Assert.Equal("Wins : 1", Play.Get<sceneMenu>().textPopupBossWinScore.text);
	}

	[Fact]
	public void DragonAttacksDrainTheManaTillTheBossIsLost()
	{
		var play = new Play();
		Cur.lv = 1; // past the teacher's help
		play.Run("click sceneMenu.onClickMenuBoss", "click sceneMenu.onClickPopupBossStart");
		var units = Play.Get<UnitManager>();
		// Each attack shows as either a second unit (a minion) or boss missiles; 600 frames is the
		// limit for waiting.
		Assert.True(Until(play, () => units.m_arrUnitList.Count > 1 || units.m_arrBossMissile.Count > 0, 600), "the dragon never attacked");
		double minionHp = LevelManager.instance.getDragonHP(0) * 0.1;
		// Either kind of attack passes: three missiles, or a minion with a tenth of the first
		// dragon's HP (a dragon HP of 1000 would give 100).
		Assert.True(units.m_arrBossMissile.Count == 3 || units.m_arrUnitList[1].m_maxHP == minionHp);
		// Mana at 1 lets the next attacks empty it, and the try then ends as a loss.
		Cur.mpCur = 1;

		Assert.True(Until(play, InMenu), "not back in the menu");
		Assert.Contains("[notice] Boss failed. Try again!", play.Printed);
		// The loss gives no point and no stage, and the try counter stays at 1.
		Assert.Equal((0, 0, 1), (Cur.bossPoint, Cur.bossCur, Cur.tryCntBoss));
	}

	[Fact]
	public void BossStartWithNoTriesLeftIsRefused()
	{
		var play = new Play();
		// With no tries left, the start is refused; wait 2 gives any scene change time to show.
		Cur.tryCntBoss = 0;
		play.Run("click sceneMenu.onClickMenuBoss", "click sceneMenu.onClickPopupBossStart", "wait 2");

		Assert.True(InMenu());
		Assert.True(Play.Get<sceneMenu>().menuBoss.activeSelf);
		// An empty unit list shows that no fight began, and the try count stays at 0.
		Assert.Empty(Play.Get<UnitManager>().m_arrUnitList);
		Assert.Equal(0, Cur.tryCntBoss);
	}

	[Fact]
	public void ArenaWinGivesArenaPoints()
	{
		var play = new Play();
		play.Run("click sceneMenu.onClickMenuArena", "click sceneMenu.onClickPopupArenaStart");
		// Starting the arena puts the arena try counter at 2.
		Assert.Equal(2, Cur.tryCntArena);
		Assert.True(Until(play, () => Play.Get<UnitManager>().m_arrUnitList.Count > 0));
		// The arena units get a random skin; the prefabs keep theirs.
		Assert.All(Play.Get<UnitManager>().m_arrUnitList, u => Assert.InRange(u.GetComponent<Skin>().m_skin, 1, 5));
		// Each arena prefab Unit0 to Unit3 is loaded again and still has skin 0, so the random
		// skins went only to the spawned copies.
		for (int i = 0; i < 4; i++)
			Assert.Equal(0, ((UnityEngine.GameObject)UnityEngine.Resources.Load("Prefabs/UnitArena/Unit" + i)).GetComponent<Skin>().m_skin);

		WinAndCollect(play);

		Assert.Equal((1, 1, 1, 1), (Cur.arenaPoint, Cur.winCntArena, Cur.arenaCur, Cur.arenaMax));
		play.Run("click sceneMenu.onClickMenuArena");
		// After one win, the arena popup shows stage 2.
		Assert.Equal("Stage : 2", Play.Get<sceneMenu>().textPopupArenaStage.text);
	}

	[Fact]
	public void HeroWinMovesToTheNextHero()
	{
		var play = new Play();
		play.Run("click sceneMenu.onClickMenuHero", "click sceneMenu.onClickPopupHeroStart");

		WinAndCollect(play);

		// One win moves the current and highest hero from 0 to 1; the popup counts from 1, so it
		// shows (2/8).
		Assert.Equal((1, 1), (Cur.heroCur, Cur.heroMax));
		Assert.True(Cur.ruby >= 20);
		play.Run("click sceneMenu.onClickMenuHero");
		Assert.Equal("(2/8)", Play.Get<sceneMenu>().textPopupHeroStage.text);
	}

	[Fact]
	public void LastHeroInHellModeStaysOnTheLastHeroAndStartsAgain()
	{
		var play = new Play();
		// Both are set to the last hero index; the HP and counter asserts below show that this is
		// 7.
		Cur.heroCur = Cur.heroMax = GameDef.DEF_HERO_SIZE - 1;
		var menu = Play.Get<sceneMenu>();
		play.Run("click sceneMenu.onClickMenuHero");
		Assert.True(menu.objPopupHeroHellMode.activeSelf);
		// Hell mode is switched on with its toggle before the start.
		play.Run("toggle sceneMenu.objPopupHeroHellMode", "click sceneMenu.onClickPopupHeroStart");
		Assert.True(Until(play, () => Play.Get<UnitManager>().m_arrUnitList.Count > 0));
		Assert.Equal(GameDef.GameMode.GameMode_Hell, GameManager.gameMode);
		var hero = Play.Get<UnitManager>().m_arrUnitList[0];
		Assert.Equal(LevelManager.instance.getHeroHP(7), hero.m_maxHP);
		// HP 1 lets the taps end the fight quickly.
		hero.m_curHP = 1;

		WinAndCollect(play);

		// After the last hero is beaten, heroCur stays at 7 while heroMax becomes 8, and the
		// hell-mode notice is printed.
		Assert.Equal((7, 8), (Cur.heroCur, Cur.heroMax));
		Assert.Contains("[notice] " + I18NManager.Get("OPEN_HELL_MODE"), play.Printed);
		// Moves time past the hero retry limit so that the next start is allowed.
		GameManager.setTimePassAll(LevelManager.HERO_RETRY_TIME_LIMIT);
		play.Run("click sceneMenu.onClickMenuHero", "click sceneMenu.onClickPopupHeroStart");
		Assert.True(Until(play, () => Play.Get<UnitManager>().m_arrUnitList.Count > 0, 200), "the last hero did not start again");
		// The restarted hero is a clone of the last prefab, Hero7.
		Assert.Equal("Hero7(Clone)", Play.Get<UnitManager>().m_arrUnitList[0].name);
	}
}
