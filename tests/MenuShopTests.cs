/*
 * Spends coin, ruby and points through the menu's shop handlers and checks prices, levels, effects
 * and texts. Start builds a session and sets its money before any menu opens. Refused checks that
 * the last printed line is the given message and closes it with Yes so the next click reaches the
 * menu. Starting amounts are chosen to run out exactly or to fall one step short, so each refusal
 * comes from the purchase after the spending.
 */
using UnityEngine;

namespace Tests;

/// <summary>Spending coin, ruby and points in the menu, through the menu's own handlers.</summary>
public class MenuShopTests
{
	static sceneMenu Menu => Play.Get<sceneMenu>();
	static LevelManager Level => Play.Get<LevelManager>();

	static Play Start(Action<DataManager.GameData> give)
	{
		var play = new Play();
		give(Play.Cur);
		return play;
	}

	static void Refused(Play play, string msg)
	{
		Assert.EndsWith("[msg] " + msg + "\n", play.Printed);
		play.Run("click sceneManager.onClickPopupMsgYes");
	}

	[Fact]
	public void SkillsLearnWithRubyUpgradeWithGoldResetAndFireInPlay()
	{
		// 215 gold pays for exactly two upgrades of the first skill, and 30 rubies pay for one
		// skill learn.
		var play = Start(c => { c.coin = 215; c.ruby = 30; });
		play.Run("click sceneMenu.onClickMenuSkill", "click sceneMenu.onClickMenuPopupSkillUpgrade", "click sceneMenu.onClickMenuPopupSkillUpgrade");
		Assert.Equal(0, Play.Cur.coin, 6);
		// The first skill starts at Lv.1, so two upgrades show Lv.3.
		Assert.Equal(" Lv.3 Ice Shard", Menu.textPopupSkillName.text);
		play.Run("click sceneMenu.onClickMenuPopupSkillUpgrade");
		Refused(play, "Not enough gold.");
		// Skill 1 is not learned yet; its upgrade learns it at level 1 and spends the rubies.
		play.Run("click sceneMenu.onClickMenuPopupSkillByNum 1", "click sceneMenu.onClickMenuPopupSkillUpgrade");
		Assert.Equal(0, Play.Cur.ruby);
		Assert.Equal(1, Play.Get<DataManager>().getSkillLv(1));
		play.Run("click sceneMenu.onClickMenuPopupSkillByNum 2", "click sceneMenu.onClickMenuPopupSkillUpgrade");
		Refused(play, "Not enough rubies.");

		// Resetting skill 0 returns all 215 gold and puts it back to level 1.
		play.Run("click sceneMenu.onClickMenuPopupSkillByNum 0", "click sceneMenu.onClickMenuPopupSkillInit", "click sceneManager.onClickPopupMsgYes");
		Assert.Equal(215, Play.Cur.coin, 6);
		Assert.Equal(1, Play.Get<DataManager>().getSkillLv(0));

		// In play, skill 1 is chosen, and a tap then casts it.
		play.Run("click sceneMenu.onClickPopupSkillClose", "click sceneMenu.onClickMenuDugeon", "click sceneMenu.onClickPopupDugeonStart", "wait 2",
			"click sceneGame.onClickGameSkillByIndex 1");
		Assert.Contains("[skill]  Lv.1 Ice Lance", play.Printed);
		double mp = Play.Cur.mpCur;
		play.Run("tap 360 900");
		// The mana cost comes from getMPBySkill(1, 1), skill 1 at level 1, checked to three
		// places.
		Assert.Equal(mp - Level.getMPBySkill(1, 1), Play.Cur.mpCur, 3);
	}

	[Fact]
	public void AltarItemsOpenWithRubyUpgradeWithGoldAndRaiseTheirEffects()
	{
		// Three upgrades use up all 660 gold, and the first opening takes 10 of the 30 rubies.
		var play = Start(c => { c.coin = 660; c.ruby = 30; });
		play.Run("click sceneMenu.onClickMenuItem", "click sceneMenu.onClickPopupItemUpgrade", "click sceneMenu.onClickPopupItemUpgrade", "click sceneMenu.onClickPopupItemUpgrade");
		Assert.Equal((0d, 20d, 3), (Play.Cur.coin, Play.Cur.ruby, Play.Get<DataManager>().getItemLv(0)));
		Assert.Equal(" Lv.3 Apprentice Wand", Menu.textPopupItemName.text);
		// Item 0 at level 3 adds 6.6125 power, checked to six places.
		Assert.Equal(6.6125, Level.getItemAddPower(), 6);
		play.Run("click sceneMenu.onClickPopupItemUpgrade");
		Refused(play, "Not enough gold.");

		play.Run("click sceneMenu.onClickPopupItemByNum 4", "click sceneMenu.onClickPopupItemUpgrade");
		// Opening item 4 takes the next 10 rubies and adds a critical rate of 10.
		Assert.Equal(10, Level.getItemAddCriticalRate(), 6);
		play.Run("click sceneMenu.onClickPopupItemByNum 6", "click sceneMenu.onClickPopupItemUpgrade");
		Refused(play, "Not enough rubies.");
		// Item 6 stays closed, so its gold bonus is 0.
		Assert.Equal(0, Level.getItemAddGetGold());
	}

	[Fact]
	public void StaffUpgradeSpendsGoldAndRubyAndChangesTheStaff()
	{
		// Two staff upgrades leave 1 of 451 gold and 0.5 of 11 rubies, so the ruby price is not a
		// whole number.
		var play = Start(c => { c.coin = 451; c.ruby = 11; });
		play.Run("click sceneMenu.onClickMenuWeapon", "click sceneMenu.onClickPopupWeaponUpgrade", "click sceneMenu.onClickPopupWeaponUpgrade");
		Assert.Equal((1d, 2), (Play.Cur.coin, Play.Cur.lvWeapon));
		Assert.Equal(0.5, Play.Cur.ruby, 5);
		// Level 2 shows as 3-star with the sprite staff_2.
		Assert.Equal("3-star", Menu.textPopupWeaponName1.text);
		Assert.Equal("staff_2", Menu.imgPopupWeapon1.sprite.name);
		play.Run("click sceneMenu.onClickPopupWeaponUpgrade");
		Refused(play, "Not enough gold.");

		play.Run("click sceneMenu.onClickPopupWeaponClose", "click sceneMenu.onClickMenuDugeon", "click sceneMenu.onClickPopupDugeonStart", "wait 2");
		// The game scene's staff shows the same sprite.
		Assert.Equal("staff_2", Play.Get<sceneGame>().objStaff.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void DragonStonesCostRubiesAfterTheFirstDragon()
	{
		// One boss win with bossMax 0 is refused; setting bossMax to 1 opens the stones.
		var play = Start(c => { c.ruby = 80; c.winCntBoss = 1; });
		play.Run("click sceneMenu.onClickMenuBoss", "click sceneMenu.onClickPopupWeaponDragonStone 0");
		Refused(play, "Defeat a dragon in a boss battle first.");
		Play.Cur.bossMax = 1;
		// Each buy asks for confirmation, and two buys spend all 80 rubies.
		play.Run("click sceneMenu.onClickPopupWeaponDragonStone 0", "click sceneManager.onClickPopupMsgYes",
			"click sceneMenu.onClickPopupWeaponDragonStone 1", "click sceneManager.onClickPopupMsgYes");
		Assert.Equal(0, Play.Cur.ruby);
		Assert.Equal((1, 1), (DataManager.getStoneGrade(0), DataManager.getStoneGrade(1)));
		Assert.InRange(DataManager.getStoneType(1), 1, 6);
		// The stone text has three lines; replacing the line breaks with / lets it be compared
		// with a string built from the stored values.
		Assert.Equal("Magic power : " + DataManager.getStonePower(0) + "% / Mana : " + DataManager.getStoneMana(0) + "% / Critical : "
			+ DataManager.getStoneCritical(0) + "%", Menu.textPopupWeaponStone1.text.Replace("\n", " / "));
		play.Run("click sceneMenu.onClickPopupWeaponDragonStone 2");
		Refused(play, "Not enough rubies.");
	}

	[Fact]
	public void ManaStoneIsFreeFromLevel300ThenWaitsForItsCooldown()
	{
		// At lv 298 the notice names Lv 300; at 299 the first stone is given.
		var play = Start(c => c.lv = 298);
		play.Run("click sceneMenu.onClickMenuWeapon", "click sceneMenu.onClickPopupWeaponManaStone 0");
		Assert.Contains("[notice] Mana stones open at Lv 300", play.Printed);
		Play.Cur.lv = 299;
		play.Run("click sceneMenu.onClickPopupWeaponManaStone 0", "click sceneManager.onClickPopupMsgYes", "wait 1",
			"click sceneMenu.onClickPopupWeaponManaStone 1");
		Assert.EndsWith("[notice] Still recharging. Please wait.\n", play.Printed);
		Assert.Equal("Mana cost cut : " + DataManager.getManaMana(0) + "%", Menu.textPopupWeaponManaStone1.text);
		Assert.Equal(0, DataManager.getManaType(1));
		// Timer set to 1 second; waiting 1.1 lets it run out, and the next buy restarts it at
		// MANA_STONE_LIMIT_TIME.
		Play.Cur.timeManaStone = 1;
		play.Run("wait 1.1", "click sceneMenu.onClickPopupWeaponManaStone 1", "click sceneManager.onClickPopupMsgYes");
		Assert.Equal(1, DataManager.getManaGrade(1));
		Assert.Equal(LevelManager.MANA_STONE_LIMIT_TIME, Play.Cur.timeManaStone, 0);
	}

	[Fact]
	public void SoulStonesCostArenaPointsAfter200Wins()
	{
		// 200 wins is refused and 201 is enough. Two stones at 10 points each take 25 down to 5,
		// and a third would need 10.
		var play = Start(c => { c.winCntArena = 200; c.arenaPoint = 25; });
		play.Run("click sceneMenu.onClickMenuArena", "click sceneMenu.onClickPopupArenaSoulStone 0");
		Refused(play, "You need more than <color=#ffff00ff>200</color> arena wins.");
		Play.Cur.winCntArena = 201;
		play.Run("click sceneMenu.onClickPopupArenaSoulStone 0", "click sceneManager.onClickPopupMsgYes",
			"click sceneMenu.onClickPopupArenaSoulStone 1", "click sceneManager.onClickPopupMsgYes");
		Assert.Equal(5, Play.Cur.arenaPoint);
		Assert.InRange(DataManager.getSoulGrade(1), 1, GameDef.DEF_ARENA_SOUL_MAX);
		Assert.StartsWith("Gold jackpot : " + DataManager.getSoulCoin(0) + "%", Menu.textPopupArenaSoulStone1.text);
		Assert.Equal("(Soul points:5)", Menu.textPopupArenaSoulStonePoint.text);
		play.Run("click sceneMenu.onClickPopupArenaSoulStone 2");
		Refused(play, "You need <color=#ffff00ff>10</color> soul points.");
	}

	[Fact]
	public void DragonShopSpendsBossPointsUpToTheMaximum()
	{
		// Nineteen dragons are refused. Two upgrades of item 0 take 12 points down to 4; item 2 is
		// already at level 10, its maximum, so its upgrade spends nothing.
		var play = Start(c => { c.bossMax = 19; c.bossPoint = 12; c.lvDragonItem3 = 10; });
		play.Run("click sceneMenu.onClickMenuBoss", "click sceneMenu.onClickMenuDragonShop");
		Refused(play, "Defeat all 20 dragons to open the dragon shop.");
		Play.Cur.bossMax = 20;
		play.Run("click sceneMenu.onClickMenuDragonShop", "click sceneMenu.onClickPopupDragonItemUpgrade", "click sceneMenu.onClickPopupDragonItemUpgrade");
		Assert.Equal((4, 2), (Play.Cur.bossPoint, Play.Get<DataManager>().getDragonItemLv(0)));
		Assert.Equal("Points : 4", Menu.textPopupDragonShopPoint.text);
		// Item 0 at level 2 adds 7 power.
		Assert.Equal(7, Level.getDragonItemAddPower());
		play.Run("click sceneMenu.onClickPopupDragonItemUpgrade");
		Refused(play, "Not enough points.");
		Play.Cur.bossPoint = 100;
		play.Run("click sceneMenu.onClickPopupDragonShopByNum 2", "click sceneMenu.onClickPopupDragonItemUpgrade");
		Assert.Equal((100, 10), (Play.Cur.bossPoint, Play.Get<DataManager>().getDragonItemLv(2)));
		Assert.StartsWith(" Lv.MAX ", Menu.textPopupDragonShopName.text);
	}

	[Fact]
	public void HeroShopSpendsArenaPointsAfter1000Wins()
	{
		// 1000 wins is refused and 1001 is enough. Two upgrades take 18 points down to 7, and the
		// next costs 8; item 1 starts at 15, its maximum.
		var play = Start(c => { c.winCntArena = 1000; c.arenaPoint = 18; c.lvHeroItem2 = 15; });
		play.Run("click sceneMenu.onClickMenuArena", "click sceneMenu.onClickMenuHeroShop");
		Refused(play, "You need more than <color=#ffff00ff>1000</color> arena wins.");
		Play.Cur.winCntArena = 1001;
		play.Run("click sceneMenu.onClickMenuHeroShop", "click sceneMenu.onClickPopupHeroItemUpgrade", "click sceneMenu.onClickPopupHeroItemUpgrade");
		Assert.Equal((7, 2), (Play.Cur.arenaPoint, Play.Get<DataManager>().getHeroItemLv(0)));
		Assert.Equal("Upgrade cost:<color=#ffff00ff>8 Point</color>", Menu.textPopupHeroShopPrice.text);
		play.Run("click sceneMenu.onClickPopupHeroItemUpgrade");
		Refused(play, "Not enough points.");
		play.Run("click sceneMenu.onClickPopupHeroShopByNum 1", "click sceneMenu.onClickPopupHeroItemUpgrade");
		Assert.Equal((7, 15), (Play.Cur.arenaPoint, Play.Get<DataManager>().getHeroItemLv(1)));
		Assert.StartsWith(" Lv.MAX ", Menu.textPopupHeroShopName.text);
	}

	[Fact]
	public void DevilShopSpendsArenaPoints()
	{
		// Two upgrades take 30 points down to 7, and the next is refused; item 1 starts at 10,
		// already its maximum.
		var play = Start(c => { c.arenaPoint = 30; c.lvDevilItem2 = 10; });
		play.Run("click sceneMenu.onClickMenuHero", "click sceneMenu.onClickMenuDevilShop",
			"click sceneMenu.onClickPopupDevilItemUpgrade", "click sceneMenu.onClickPopupDevilItemUpgrade");
		Assert.Equal((7, 2), (Play.Cur.arenaPoint, Play.Get<DataManager>().getDevilItemLv(0)));
		Assert.Equal("Points : 7", Menu.textPopupDevilShopPoint.text);
		// Item 0 at level 2 adds 7 to the devil mode time.
		Assert.Equal(7f, Level.getDevilShopAddDevilModeTime());
		play.Run("click sceneMenu.onClickPopupDevilItemUpgrade");
		Refused(play, "Not enough points.");
		play.Run("click sceneMenu.onClickPopupDevilShopByNum 1", "click sceneMenu.onClickPopupDevilItemUpgrade");
		Assert.StartsWith(" Lv.MAX ", Menu.textPopupDevilShopName.text);
	}

	[Fact]
	public void MagicBookFreePointsOpenUpgradeAndReset()
	{
		var play = new Play();
		// With no points yet, the upgrade is refused.
		play.Run("click sceneMenu.onClickMenuWeapon", "click sceneMenu.onClickPopupWeaponShowMagicBook", "click sceneMenu.onClickPopupMagicBookUpgrade");
		Refused(play, "Not enough points.");
		// The first receive gives points and the upgrade spends all of them; the second receive
		// waits on a timer shown as 11:59:59.
		play.Run("click sceneMenu.onClickPopupMagicBookReceivePoint", "click sceneMenu.onClickPopupMagicBookUpgrade",
			"click sceneMenu.onClickPopupMagicBookReceivePoint");
		Assert.Equal((0d, 1), (Play.Cur.magicBookPoint, Play.Get<DataManager>().getMagicBookLv(0)));
		Assert.Equal("11:59:59", Menu.textPopupMagicBookPointGet.text);

		// Clearing the timer allows another receive; after the level-2 upgrade, 50 points are
		// left.
		Play.Cur.magicBookTime = 0;
		play.Run("click sceneMenu.onClickPopupMagicBookReceivePoint", "click sceneMenu.onClickPopupMagicBookUpgrade");
		Assert.Equal((50d, 2), (Play.Cur.magicBookPoint, Play.Get<DataManager>().getMagicBookLv(0)));
		Assert.Equal("(50 Point)", Menu.textPopupMagicBookPoint.text);
		// Reset answered No keeps level 2; answered Yes, it returns to level 1 with 100 points.
		play.Run("click sceneMenu.onClickPopupMagicBookInit", "click sceneManager.onClickPopupMsgNo");
		Assert.Equal(2, Play.Get<DataManager>().getMagicBookLv(0));
		play.Run("click sceneMenu.onClickPopupMagicBookInit", "click sceneManager.onClickPopupMsgYes");
		Assert.Equal((100d, 1), (Play.Cur.magicBookPoint, Play.Get<DataManager>().getMagicBookLv(0)));
	}

	[Fact]
	public void HeroEvolutionWaitsForItsStonesThenTheNameShowsInPlay()
	{
		// Level, power-open count, arena wins and dragons are all set high, yet with no awakening
		// stones heroState stays 0.
		var play = Start(c => { c.lv = 309; c.devilPowerOpenCnt = 3000; c.winCntArena = 50000; c.bossMax = 20; });
		play.Run("click sceneMenu.onClickMenuInfo", "click sceneMenu.onClickMenuPowerOpen");
		Assert.Equal(0, Play.Cur.heroState);
		Assert.Equal("0 / 3", Menu.textPopupOpenPowerInfoName[0].text);
		Assert.Equal("Total magic power", Menu.textPopupOpenPowerInfoArange[4].text);

		Play.Cur.devilStoneSaveCnt = 3;
		// Three stored stones of the first awakening grade raise heroState to 1 once the popup is
		// reopened.
		Play.Cur.devilSave1Grade = Play.Cur.devilSave2Grade = Play.Cur.devilSave3Grade = (int)GameDef.DevilStoneType.DevilStoneType_OpenPower1;
		play.Run("click sceneMenu.onClickPopupOpenPowerClose", "click sceneMenu.onClickMenuInfo", "click sceneMenu.onClickMenuPowerOpen", "wait 2");
		Assert.Equal(1, Play.Cur.heroState);
		Assert.Equal("Awakening I", Menu.textPopupInfoBasicHeroState.text);

		// The typed name is stored in PlayerPrefs under OpenPowerName.
		play.Run("click sceneMenu.onClickMenuPowerOpenName", "type sceneMenu.popupOpenPowerNameInputField Frost Queen",
			"click sceneMenu.onClickPopupOpenPowerNameOk", "click sceneMenu.onClickPopupInfoClose");
		// The timer is set two seconds before DEF_OPEN_POWER_TIME_WAIT_MAX, so the 3-second wait
		// in play passes it and the name notice is printed.
		Play.Cur.timeOpenPowerCur = LevelManager.DEF_OPEN_POWER_TIME_WAIT_MAX - 2;
		play.Run("click sceneMenu.onClickMenuDugeon", "click sceneMenu.onClickPopupDugeonStart", "wait 3");
		Assert.Equal("Frost Queen", PlayerPrefs.GetString("OpenPowerName", ""));
		Assert.Contains("[notice] Frost Queen", play.Printed);
	}

	[Fact]
	public void MoneyUnitsFor1000And1000000()
	{
		// 1000100 shows as 1M, so a small remainder is dropped, while 1500 keeps one decimal as
		// 1.5K.
		var play = Start(c => c.magicBookPoint = 1000100);
		var money = Play.Get<MoneyManager>();
		play.Run("click sceneMenu.onClickMenuWeapon", "click sceneMenu.onClickPopupWeaponShowMagicBook", "click sceneMenu.onClickPopupMagicBookUpgrade");
		Assert.Equal("(1M Point)", Menu.textPopupMagicBookPoint.text);
		Assert.Equal(("1K", "1M", "999", "1.5K"), (money.getMoney(1000), money.getMoney(1000000), money.getMoney(999), money.getMoney(1500)));
		var language = I18NManager.currentLanguage;
		// Korean uses other units, so 1000 stays plain; the language is restored in finally so
		// other tests keep theirs.
		I18NManager.currentLanguage = I18NManager.LanguageType.Korean;
		try
		{
			Assert.Equal(("1000", "100만", "1억"), (money.getMoney(1000), money.getMoney(1000000), money.getMoney(100000000)));
		}
		finally
		{
			I18NManager.currentLanguage = language;
		}
	}
}
