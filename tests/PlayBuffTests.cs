using UnityEngine;

namespace Tests;

/// <summary>Devil mode, the magic book, the teacher, the soul stone, the tutorial and tips.</summary>
public class PlayBuffTests
{
	const string StartStage = "click sceneMenu.onClickPopupDugeonStart";

	/// <summary>A player at level lv (0-based) who starts a normal stage from the dungeon menu.</summary>
	static Play Stage(int lv, Action<DataManager.GameData> setup = null)
	{
		var play = new Play();
		Play.Cur.lv = lv;
		setup?.Invoke(Play.Cur);
		play.Run("click sceneMenu.onClickMenuDugeon", StartStage, "wait 2");
		return play;
	}

	/// <summary>Waits up to max seconds, a second at a time, for the condition.</summary>
	static void WaitFor(Play play, Func<bool> done, int max)
	{
		for (int i = 0; i < max && !done(); i++)
			play.Run("wait 1");
	}

	[Fact]
	public void DevilModeStartsOnAStageChangeAndItsEndRestoresSpeed()
	{
		// Level 3 with a devil shop chance item high enough to make the roll certain; auto fire
		// with a strong first spell clears the stage.
		var play = Stage(2, c => { c.lvDevilItem2 = 200; c.auto = 1; c.lvSkill1 = 40; });
		var game = Play.Get<sceneGame>();
		WaitFor(play, () => GameManager.timeScale > 1f, 30);

		Assert.Contains("[notice] " + I18NManager.Get("DEVIL_POWER_MSG"), play.Printed);
		Assert.Equal(LevelManager.TIMESCALE_DEVIL_MODE, GameManager.timeScale);
		Assert.True(game.objDevilCharacter.activeSelf && game.objDevilEffect.activeSelf);
		Assert.Equal(1, Play.Cur.devilPowerOpenCnt);

		// 30 s of devil time run out in 15 s at double speed.
		play.Run("wait 15.5");
		Assert.Equal(1f, GameManager.timeScale);
		Assert.True(Play.Cur.timeDevilMode <= 0);
		Assert.False(game.objDevilCharacter.activeSelf || game.objDevilEffect.activeSelf);
	}

	[Fact]
	public void NewPlayerTapsThroughTheTutorialAndItStaysCleared()
	{
		var play = new Play(tutorialDone: false);
		var tutorial = Play.Get<TutorialManager>();
		Assert.True(tutorial.isTutorial());

		// While it shows, the menu refuses its buttons.
		play.Run("click sceneMenu.onClickMenuDugeon");
		Assert.False(Play.Get<sceneMenu>().menuDugeon.activeSelf);

		for (int step = 0; step <= 27; step++)
		{
			Assert.Equal(I18NManager.Get("TUTORIAL_" + step), tutorial.textMsg.text);
			play.Run("tap 360 640");
		}
		Assert.Contains("[tutorial] " + I18NManager.Get("TUTORIAL_27"), play.Printed);
		Assert.False(tutorial.isTutorial());
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialClear", 0));

		play.Restart();
		Assert.True(Play.Get<TutorialManager>().m_bEnd);
		Assert.False(Play.Get<TutorialManager>().isTutorial());
	}

	[Fact]
	public void ATutorialResumedPastTheDragonKeepsItGone()
	{
		var play = new Play(tutorialDone: false);
		for (int step = 0; step < 10; step++)
			play.Run("tap 360 640");
		play.Restart();

		var tutorial = Play.Get<TutorialManager>();
		Assert.Equal(I18NManager.Get("TUTORIAL_10"), tutorial.textMsg.text);
		Assert.False(tutorial.objDragon.activeSelf);
		Assert.Equal(0f, tutorial.objDragonBack.GetComponent<UnityEngine.UI.Image>().color.a);
	}

	[Fact]
	public void TutorialReplaysFromTheSetupMenu()
	{
		var play = new Play();
		play.Run("click sceneMenu.onClickMenuSetup", "click sceneMenu.onClickMenuTutorial", "tap 360 640");

		var tutorial = Play.Get<TutorialManager>();
		Assert.True(tutorial.isTutorial());
		Assert.Equal(I18NManager.Get("TUTORIAL_1"), tutorial.textMsg.text);
		Assert.Equal(0, PlayerPrefs.GetInt("tutorialClear", 1));
		Assert.False(Play.Get<sceneMenu>().menuSetup.activeSelf);
	}

	[Fact]
	public void ATapClosesATipEarlyAndOtherwiseItClosesAfterTwoSeconds()
	{
		var play = new Play();
		var tutorial = Play.Get<TutorialManager>();
		play.Run("click sceneMenu.onClickMenuTips");
		Assert.True(tutorial.isTutorial() && tutorial.m_bTips);
		Assert.Contains(tutorial.textMsg.text, Enumerable.Range(1, GameDef.DEF_TIP_SIZE).Select(i => I18NManager.Get("TIPS_" + i)));
		Assert.Contains("[tutorial] " + tutorial.textMsg.text, play.Printed);
		play.Run("tap 360 640");
		Assert.False(tutorial.isTutorial() || tutorial.m_bTips);

		play.Run("click sceneMenu.onClickMenuTips", "wait 1.5");
		Assert.True(tutorial.isTutorial());
		play.Run("wait 1");
		Assert.False(tutorial.isTutorial() || tutorial.m_bTips);
	}

	[Fact]
	public void TheTeacherClearsAFirstLevelStageAloneAndShowsItsTip()
	{
		var play = Stage(0);
		Assert.Contains("[tutorial] " + I18NManager.Get("TEACHER_HELP"), play.Printed);
		Assert.True(Play.Get<sceneGame>().objStaffTeacher.activeSelf);

		WaitFor(play, () => Play.Cur.stageCur > 0, 20);
		Assert.Equal(1, Play.Cur.stageCur);
		Assert.True(Play.Cur.coin > 0);
	}

	[Fact]
	public void FromLevelTwoOnlyAnOpenMagicBookFightsWithoutTaps()
	{
		// No teacher and no book: nobody fights while the player does not tap.
		var play = Stage(1);
		Assert.DoesNotContain(I18NManager.Get("TEACHER_HELP"), play.Printed);
		Assert.False(Play.Get<sceneGame>().objStaffTeacher.activeSelf);
		play.Run("wait 10");
		Assert.Equal(0, Play.Cur.coin);

		// The player claims the book points, opens the first book and plays again.
		play.Run("click sceneGame.onClickMenuPause", "click sceneGame.onClickPopupPauseClose", "wait 2",
			"click sceneMenu.onClickMenuWeapon", "click sceneMenu.onClickPopupWeaponShowMagicBook",
			"click sceneMenu.onClickPopupMagicBookReceivePoint", "click sceneMenu.onClickPopupMagicBookUpgrade",
			"click sceneMenu.onClickPopupMagicBookClose", "click sceneMenu.onClickPopupWeaponClose",
			"click sceneMenu.onClickMenuDugeon", StartStage, "wait 2");
		Assert.Equal(1, Play.Get<DataManager>().getMagicBookLv(0));
		Assert.True(Play.Get<sceneGame>().objIconMagicBookList[0].activeSelf);
		play.Run("wait 10");
		Assert.True(Play.Cur.coin > 0);
	}

	[Fact]
	public void SoulStoneLevelJackpotRaisesTheLevelByOne()
	{
		// A soul stone (10 % rates) one treasure short of the 90 - 9 + 20 = 101 that the level
		// jackpot needs, playing stage 5, whose clear pays a treasure.
		var play = Stage(1, c =>
		{
			c.soul1Gold = c.soul1Ruby = c.soul1LvUp = 10;
			c.bigHitCur = 100;
			c.soulHitType = 2;
			c.auto = c.autoSpeed = 1;
			c.skillOpenCur = 1;
			c.lvSkill2 = 1;
		});
		Play.Cur.stageCur = 4;
		WaitFor(play, () => Play.Cur.bigHitCur == 0, 30);

		Assert.Contains("[notice] " + I18NManager.Get("SOUL_STONE_EFFECT_LV"), play.Printed);
		Assert.Equal(2, Play.Cur.lv);
	}
}
