/*
 * Drives the game through the Play harness with scripted "click", "hold", "wait", "key" and
 * "frames" commands, then checks state through Play.Cur and the managers returned by Play.Get.
 * Most tests start with StartStage, which sets the level before opening the dungeon popup.
 * TapAtUnit and PlayUntil stand in for the player by holding a finger on a live unit until a
 * condition holds. Some tests skip the UI and set fields directly or call a non-public method
 * through reflection.
 */
using UnityEngine;

namespace Tests;

/// <summary>A normal stage from the menu: shots, kills, drops, level-ups, clears, skills and running out of mana.</summary>
public class StageTests
{
	/// <summary>
	/// Read through Play.Get on every use rather than cached in a field.
	/// </summary>
	static UnitManager Units => Play.Get<UnitManager>();

	/// <summary>Opens the dungeon popup and starts the stage, as the player does from the menu.</summary>
	static Play StartStage(int lv = 0)
	{
		var play = new Play();
		// Set before the clicks so the level is already in place when the stage starts; the mana
		// tests pass 1.
		Play.Cur.lv = lv;
		play.Run("click sceneMenu.onClickMenuDugeon", "click sceneMenu.onClickPopupDugeonStart", "wait 2");
		return play;
	}

	/// <summary>Holds a finger on the first live unit (128 screen pixels a world unit, centre 360,640).</summary>
	static void TapAtUnit(Play play, int frames = 6)
	{
		// With no live unit the hold lands on world origin, the screen centre; a unit at (1.5,
		// -0.5) is held at (552, 576).
		var unit = Units.m_arrUnitList.FirstOrDefault(u => !u.isDead());
		var p = unit != null ? unit.transform.position : Vector3.zero;
		play.Run($"hold {360 + p.x * 128f} {640 + p.y * 128f} {frames}");
	}

	static void PlayUntil(Play play, Func<bool> done)
	{
		// Checks the condition before each tap and gives up after 300 taps of 6 frames, so a goal
		// never reached shows up in the asserts that follow.
		for (int i = 0; i < 300 && !done(); i++)
			TapAtUnit(play);
	}

	[Fact]
	public void TapsClearTheStageAndTheNextOneIsMade()
	{
		var play = StartStage();
		Assert.Equal(10, Units.m_arrUnitList.Count);
		Assert.All(Units.m_arrUnitList, u => Assert.Equal("CanvasHPBar", u.m_pObjHpBar.transform.parent.name));
		var first = Units.m_arrUnitList[0];

		PlayUntil(play, () => Play.Cur.stageCur == 1);
		// Gives the next stage time to be built before its units are counted.
		play.Run("wait 1.5");

		Assert.Equal(1, Play.Cur.stageCur);
		Assert.True(Play.Cur.coin > 0);
		// Unity's overloaded equality makes a destroyed unit compare equal to null, so this checks
		// that the first unit was killed.
		Assert.True(first == null && Play.Cur.expCur > 0 && Play.Cur.achievementFireCnt > 0);
		Assert.Equal(10, Units.m_arrUnitList.Count);
		// stageCur 1 is shown as "Stage : 2", so the label counts from one.
		Assert.Equal("Stage : 2", Play.Get<sceneGame>().textStage.text);
	}

	[Fact]
	public void AKillThatFillsTheExpBarLevelsUp()
	{
		var play = StartStage();
		// Puts exp 0.1 below the bar's end so that one kill's exp is enough to level up.
		Play.Cur.expCur = Play.Cur.expMax - 0.1;

		PlayUntil(play, () => Play.Cur.lv == 1);

		Assert.Contains("[notice] " + I18NManager.GetLocalI18N("LEVEL_UP"), play.Printed);
		Assert.Equal(Play.Get<LevelManager>().getNextExp(1), Play.Cur.expMax);
		Assert.Equal(Play.Get<LevelManager>().getManaTotal(), Play.Cur.mpMax);
		Assert.True(Play.Cur.mpMax > 100);
		// lv 1 is shown as "Lv.2".
		Assert.Equal("Lv.2", Play.Get<sceneGame>().textLv.text);
	}

	[Fact]
	public void OutOfManaTheRetryPopupRefillsOnceThenTheDungeonFails()
	{
		var play = StartStage(lv: 1);
		var game = Play.Get<sceneGame>();

		// A 400-frame hold keeps firing until mana runs out, which should bring up the retry popup
		// and pause the game.
		play.Run("hold 30 100 400");
		Assert.Contains("[notice] " + I18NManager.GetLocalI18N("NOT_ENOUGHT_MANA"), play.Printed);
		Assert.True(game.popupRetry.activeSelf && GameManager.isPause);

		play.Run("click sceneGame.onClickPopupRetryAd");
		Assert.False(game.popupRetry.activeSelf);
		// Retrying through the ad refills mana to its maximum.
		Assert.Equal(Play.Cur.mpMax, Play.Cur.mpCur);

		// A second run-out with no retry left ends the dungeon, back on the menu with no units.
		play.Run("hold 30 100 400", "wait 2");
		Assert.Contains("[notice] " + string.Format(I18NManager.GetLocalI18N("FAIL_TO_CLEAR"), I18NManager.Get("DUNGEON")), play.Printed);
		Assert.True(Play.Get<sceneManager>().panelMenu.activeSelf);
		Assert.Empty(Units.m_arrUnitList);
	}

	[Fact]
	public void LeftAloneTheRetryPopupRestartsTheStageAfterItsCountdown()
	{
		var play = StartStage(lv: 1);
		play.Run("hold 30 100 400");
		Assert.True(Play.Get<sceneGame>().popupRetry.activeSelf);

		// 31 seconds outlasts the popup's countdown.
		play.Run("wait 31");

		Assert.False(Play.Get<sceneGame>().popupRetry.activeSelf);
		Assert.False(GameManager.isPause);
		Assert.Equal(Play.Cur.mpMax, Play.Cur.mpCur);
		// The restart puts the stage at RESTART_COUNT times restartNum.
		Assert.Equal(LevelManager.RESTART_COUNT * Play.Cur.restartNum, Play.Cur.stageCur);
		Assert.Equal(10, Units.m_arrUnitList.Count);
	}

	[Fact]
	public void PauseOpensTheSettingsResumesAndGoesBackToTheMenu()
	{
		var play = StartStage();
		var game = Play.Get<sceneGame>();

		// The volume is set beforehand to check that opening and closing the setup popup leaves
		// bgm at 0.4 and sfx at 1.
		SoundManager.setBgmVoulme(0.4f);
		// Escape closes only the setup popup; the pause popup stays open.
		play.Run("click sceneGame.onClickMenuPause", "click sceneGame.onClickPopupPauseSetup", "key escape");
		Assert.True(game.popupPause.activeSelf && !game.popupGameSetup.activeSelf && GameManager.isPause);
		Assert.Equal((0.4f, 1f), (SoundManager.bgmVolume, SoundManager.sfxVolume));
		play.Run("click sceneGame.onClickPopupPausResume");
		Assert.False(game.popupPause.activeSelf || GameManager.isPause);

		play.Run("click sceneGame.onClickMenuPause", "click sceneGame.onClickPopupPauseClose", "wait 1.5");

		Assert.True(Play.Get<sceneManager>().panelMenu.activeSelf);
		Assert.Empty(Units.m_arrUnitList);
		Assert.DoesNotContain("error:", play.Printed);
	}

	[Fact]
	public void ALockedSkillSaysSoAndStaysUnselected()
	{
		var play = StartStage();

		// Skill 3 is locked on a fresh start, so skillOpenCur stays at 0.
		play.Run("click sceneGame.onClickGameSkillByIndex 3");

		Assert.Contains("[notice] " + I18NManager.GetLocalI18N("NOT_OPEN_SKILL"), play.Printed);
		Assert.Equal(0, Play.Cur.skillOpenCur);
	}

	[Fact]
	public void BasicShotsAfterTheMeteorAreFullSizeAndMakeTheirImpact()
	{
		var play = StartStage();
		// Skill 6 is unlocked at level 1 so that it can be selected.
		Play.Get<DataManager>().setSkillLv(6, 1);
		play.Run("click sceneGame.onClickGameSkillByIndex 6");
		Assert.Equal(6, Play.Cur.skillOpenCur);
		TapAtUnit(play, 1);
		play.Run("wait 2");
		Assert.Contains(Units.m_arrMissileList, m => m.m_type == GameDef.MissileType.MissileType_01 && m.m_bNoDamageEffet);

		play.Run("wait 4", "click sceneGame.onClickGameSkillByIndex 0");
		TapAtUnit(play, 1);

		var shot = Units.m_arrMissileList.Last();
		Assert.Equal(GameDef.MissileType.MissileType_01, shot.m_type);
		// Checks only the size; the sign of the x scale is ignored.
		Assert.Equal(1f, Mathf.Abs(shot.transform.localScale.x));
		Assert.False(shot.m_bNoDamageEffet);
	}

	[Fact]
	public void TheIceLineHitsOnlyTheUnitsAlongIt()
	{
		StartStage();
		var (on, off) = (Units.m_arrUnitList[0], Units.m_arrUnitList[1]);
		on.transform.position = new Vector3(1.5f, 1f, 0);
		// This unit sits one unit above the line, so it should keep full HP.
		off.transform.position = new Vector3(0.5f, 2f, 0);

		typeof(UnitManager).GetMethod("setLineDamage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
			.Invoke(Units, new object[] { new Vector3(0.5f, 1f, 0), 0f, 1d, 3f });   // a line along x through (0.5, 1)

		Assert.True(on.m_curHP < on.m_maxHP);
		Assert.Equal(off.m_maxHP, off.m_curHP);
	}

	[Fact]
	public void AFastMoveStopsAtItsTargetInsteadOfPassingIt()
	{
		var play = StartStage();
		var coin = new GameObject("coin").AddComponent<CoinObject>();

		// From the origin, steps of 1 reach 2 after two frames; the next would pass 2.5, and the
		// coin is expected to stop and end its life.
		coin.moveTo(new Vector2(0f, 2.5f), 30f, false, 0f);   // a step of 1 a frame
		play.Run("frames 10");

		Assert.True(coin.m_bEndLife && !coin.m_isMoving);
	}

	[Fact]
	public void TheTeacherStillFiresWithMoreThanFortyUnits()
	{
		var play = StartStage();
		for (int i = 0; i < 4; i++)
			Units.makeUnitNormal();
		// 10 starting units plus 4 calls make 50, so each call adds 10.
		Assert.Equal(50, Units.m_arrUnitList.Count);

		play.Run("wait 3");

		// With no taps, the count can only fall if shots keep killing units.
		Assert.True(Units.m_arrUnitList.Count < 50);
	}
}
