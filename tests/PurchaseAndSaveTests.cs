/*
 * Runs the game and checks shop purchases, restore, the ad reward, the local save, and timers
 * caught up after time away. Purchases are declined unless Paid sets UnityPurchasing.TestPays,
 * which is reset in finally so a failing command cannot leave later tests paying. The save is a
 * serialized GameData stored as Base64 under the PlayerPrefs key "GameData". Away decodes it,
 * shifts lastSaveTime back and writes it again, and Restart then loads it as a reopened game.
 * Tests that change Play.Cur directly call DataManager.saveData(true) before restarting, so the
 * change is written first.
 */
using UnityEngine;
using UnityEngine.Purchasing;

namespace Tests;

/// <summary>In-app shop (answered unpaid unless a test pays), restore, ad reward, local save and time away.</summary>
public class PurchaseAndSaveTests
{
	/// <summary>
	/// Reads row i's name label in the shop popup, so the shop must already be open.
	/// </summary>
	static string ShopName(int i) => Play.Get<sceneMenu>().objPopupShopList[i].GetComponent<shopList>().textName.text;

	/// <summary>Runs the commands with the stand-in paying for each purchase.</summary>
	static void Paid(Play play, params string[] commands)
	{
		UnityPurchasing.TestPays = true;
		try { play.Run(commands); }
		finally { UnityPurchasing.TestPays = false; }
	}

	/// <summary>Moves the saved game's lastSaveTime back, as if the player had been away that long.</summary>
	static void Away(double seconds)
	{
		var data = (DataManager.GameData)Util.DeserializeFromStream(new MemoryStream(Convert.FromBase64String(PlayerPrefs.GetString("GameData"))));
		// lastSaveTime is in ticks of 100 ns. For example, 130 s moves it back by 1,300,000,000
		// ticks.
		data.lastSaveTime -= TimeSpan.FromSeconds(seconds).Ticks;
		PlayerPrefs.SetString("GameData", Convert.ToBase64String(Util.SerializeToStream(data).ToArray()));
	}

	[Fact]
	public void UnpaidPurchaseGrantsNothing()
	{
		var play = new Play();
		play.Run("click sceneMenu.onClickMenuShop");
		Assert.Equal(("Ruby Handful", "$1.99"), (ShopName(6), Play.Get<sceneMenu>().objPopupShopList[6].GetComponent<shopList>().textPrice.text));

		play.Run("click sceneMenu.onClickPopupShopBuy 6");

		// A declined purchase prints the product id, ending in ".ruby1", with reason
		// PaymentDeclined. Store setup itself did not fail.
		Assert.Contains("[msg] OnPurchaseFailed: FAIL. Product: '", play.Printed);
		Assert.Contains(".ruby1', PurchaseFailureReason: PaymentDeclined", play.Printed);
		Assert.DoesNotContain("Inapp init fail", play.Printed);
		// After a restart, rubies are still 0, so nothing was granted or saved.
		play.Restart();
		Assert.Equal(0d, Play.Cur.ruby);
	}

	[Fact]
	public void EachPaidProductIsGrantedUnderItsListName()
	{
		var play = new Play();
		play.Run("click sceneMenu.onClickMenuShop");
		// All 12 rows are bought in order, and each one's message repeats that row's list name in
		// yellow.
		for (int i = 0; i < 12; i++)
		{
			Paid(play, "click sceneMenu.onClickPopupShopBuy " + i);
			Assert.Equal("<color=#ffff00ff>" + ShopName(i) + "</color> purchased. Thank you!", Play.Get<sceneManager>().textMsg.text);
			play.Run("click sceneManager.onClickPopupMsgYes");
		}

		var cur = Play.Cur;
		Assert.Equal((1, 1, 1, 4, 6), (cur.autoSpeed, cur.passAd, cur.tryDouble, cur.tryCntBoss, cur.tryCntArena));
		Assert.Equal((10000, 5000, 5000d), (cur.arenaPoint, cur.bossPoint, cur.magicBookPoint));
		Assert.Equal((50 + 300 + 1600 + 3000 + 6200) * 2d, cur.ruby);   // Ruby Pouch at Lv 1, the packs, then Double Wealth
	}

	[Fact]
	public void OwnedSubscriptionIsNotSoldAgain()
	{
		var play = new Play();
		play.Run("click sceneMenu.onClickMenuShop");
		// Row 2 is bought, the message closed, then row 2 bought again while already owned.
		Paid(play, "click sceneMenu.onClickPopupShopBuy 2", "click sceneManager.onClickPopupMsgYes", "click sceneMenu.onClickPopupShopBuy 2");

		Assert.Equal("You already own this.", Play.Get<sceneManager>().textMsg.text);
		// tryCntBoss is 4 from the first purchase only, the same value the full purchase test
		// gets.
		Assert.Equal(4, Play.Cur.tryCntBoss);
	}

	[Fact]
	public void AppleRestoreRestoresNothingAndRefreshesTheShop()
	{
		// This platform value selects the Apple restore path. It is cleared in finally so later
		// tests run without it.
		Environment.SetEnvironmentVariable("GAME_PLATFORM", "IPhonePlayer");
		try
		{
			var play = new Play();
			play.Run("click sceneMenu.onClickMenuShop");
			// Blanking the first name makes the shop refresh visible, because restore must write
			// the name back.
			Play.Get<sceneMenu>().objPopupShopList[0].GetComponent<shopList>().textName.text = "";
			play.Run("click sceneMenu.onClickPopupShopRestore");

			Assert.Equal("Quick Auto Fire", ShopName(0));
			Assert.Equal((0, 0, 0d), (Play.Cur.autoSpeed, Play.Cur.passAd, Play.Cur.ruby));
			Assert.DoesNotContain("[msg]", play.Printed);
		}
		finally { Environment.SetEnvironmentVariable("GAME_PLATFORM", null); }
	}

	[Fact]
	public void AdRewardGivesRubyThenWaitsItsLimit()
	{
		var play = new Play();
		// The second click during the limit gives nothing: 20 rubies and a count of 1.
		play.Run("click sceneMenu.onClickMenuFreeRuby", "click sceneMenu.onClickMenuFreeRuby");

		Assert.Equal((20d, 1), (Play.Cur.ruby, Play.Cur.achievementAdCnt));
		// The 10-minute limit shows "09:59" after it starts. "away 600" brings the button text
		// back.
		Assert.Equal("09:59", Play.Get<sceneMenu>().textAd.text);
		play.Run("away 600");
		Assert.Equal("Free rubies", Play.Get<sceneMenu>().textAd.text);
		play.Run("click sceneMenu.onClickMenuFreeRuby");
		Assert.Equal((40d, 2), (Play.Cur.ruby, Play.Cur.achievementAdCnt));
	}

	[Fact]
	public void AdPassGivesTheRewardWithoutAnAd()
	{
		var play = new Play();
		// Buying row 1 gives the ad pass, so the reward comes without waiting on an ad and the
		// game is not held.
		Paid(play, "click sceneMenu.onClickPopupShopBuy 1");
		play.Run("click sceneMenu.onClickMenuFreeRuby");

		Assert.Equal((20d, 1), (Play.Cur.ruby, Play.Cur.achievementAdCnt));
		Assert.False(GameManager.isHold);
	}

	[Fact]
	public void ProgressIsBackAfterRestart()
	{
		var play = new Play();
		// Plays a stage with a held tap, then leaves through pause so the stage result is in the
		// data.
		play.Run("click sceneMenu.onClickMenuDugeon", "click sceneMenu.onClickPopupDugeonStart", "wait 2", "hold 360 900 300", "wait 5",
			"click sceneGame.onClickMenuPause", "click sceneGame.onClickPopupPauseClose", "wait 2");
		// These values are set directly to check that they survive a restart through the save.
		Play.Cur.stone2Power = 7;
		DataManager.setDevilSaveGrade(3, 2);
		play.Run("click sceneMenu.onClickMenuFreeRuby");
		var (coin, ruby, lv, stage, exp) = (Play.Cur.coin, Play.Cur.ruby, Play.Cur.lv, Play.Cur.stageCur, Play.Cur.expCur);
		Assert.True(coin > 0 && ruby >= 20 && stage > 0, $"{coin} {ruby} {stage}");

		play.Restart();
		Assert.Equal((coin, ruby, lv, stage, exp), (Play.Cur.coin, Play.Cur.ruby, Play.Cur.lv, Play.Cur.stageCur, Play.Cur.expCur));
		Assert.Equal((7, 2), (Play.Cur.stone2Power, DataManager.getDevilSaveGrade(3)));
	}

	[Fact]
	public void OlderDataVersionStartsOver()
	{
		var play = new Play();
		Play.Cur.coin = 999;
		// A save with dataVersion 0 is discarded on start, giving coin 0 and dataVersion 1.
		Play.Cur.dataVersion = 0;
		DataManager.saveData(true);

		play.Restart();
		Assert.Equal((0d, 1), (Play.Cur.coin, Play.Cur.dataVersion));
	}

	[Fact]
	public void OldDevilStoneKeysAreMovedIntoTheSaveOnce()
	{
		var play = new Play();
		// Stone 2's grade and effect sit under separate keys, and a devilStoneFlag of 0 means they
		// have not been moved yet.
		PlayerPrefs.SetInt("devilStoneSave_2_Grade", 3);
		PlayerPrefs.SetInt("devilStoneSave_2_Data1", 40);
		Play.Cur.devilStoneFlag = 0;
		DataManager.saveData(true);

		play.Restart();
		Assert.Equal((3, 40, 1), (DataManager.getDevilSaveGrade(2), DataManager.getDevilSaveEffectData(2, 0), Play.Cur.devilStoneFlag));
		DataManager.saveData(true);
		// Once the flag is 1, old keys are ignored, so the new grade of 5 is never read.
		PlayerPrefs.SetInt("devilStoneSave_2_Grade", 5);
		play.Restart();
		Assert.Equal(3, DataManager.getDevilSaveGrade(2));
	}

	[Fact]
	public void TimeAwayRefillsATry()
	{
		var play = new Play();
		play.Run("click sceneMenu.onClickMenuBoss", "click sceneMenu.onClickPopupBossStart", "wait 2",
			"click sceneGame.onClickMenuPause", "click sceneGame.onClickPopupPauseClose", "wait 2");
		// Starting a boss run uses one try, leaving 1.
		Assert.Equal(1, Play.Cur.tryCntBoss);

		play.Run("away 60");
		// 60 s away refills one try.
		Assert.Equal(2, Play.Cur.tryCntBoss);
	}

	[Fact]
	public void StartCatchesUpEveryTimerFromTheLastSave()
	{
		var play = new Play();
		var cur = Play.Cur;
		(cur.tryCntBoss, cur.timeBoss, cur.tryCntArena, cur.timeArena) = (0, 10, 0, 10);
		(cur.timeHero, cur.timeAdLimit, cur.timeManaStone, cur.magicBookTime, cur.timeLoadLimit) = (500, 500, 500, 500, 500);
		cur.heroMax = 1;
		// Hero 0's 100 s limit is shorter than the 130 s away, so it ends at 0.
		Play.Get<DataManager>().setHeroLimitTime(0, 100);
		DataManager.saveData(true);
		Away(130);

		play.Restart();
		cur = Play.Cur;
		Assert.Equal((2, 2), (cur.tryCntBoss, cur.tryCntArena));   // 130 s: two tries of 60 s each (boss capped at 2)
		Assert.InRange(cur.timeArena, 49f, 50f);                    // the next arena try in 60 - 130 % 60 s
		// 500 − 130 = 370 s. The range allows for time spent starting up.
		foreach (float t in new[] { cur.timeHero, cur.timeAdLimit, cur.timeManaStone, cur.magicBookTime, cur.timeLoadLimit })
			Assert.InRange(t, 360f, 371f);
		Assert.Equal(0f, Play.Get<DataManager>().getHeroLimitTime(0));
	}

	[Fact]
	public void AnUnreadableSaveStartsANewGame()
	{
		var play = new Play();
		// Valid Base64 whose bytes are not a serialized GameData.
		PlayerPrefs.SetString("GameData", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("not a save")));

		play.Restart();

		// The unreadable save is replaced by new data with the current version and stage 0.
		Assert.Equal((DataManager.dataVersion, 0), (Play.Cur.dataVersion, Play.Cur.stageCur));
		Assert.InRange(Play.Cur.magicBookTime, -60f, 0f);   // no time away is counted from a blank save time
	}

	[Fact]
	public void HeroPointRefundIsPaidOnce()
	{
		var play = new Play();
		Play.Get<DataManager>().setHeroItemLv(0, 12);
		// A flag of 0 means the refund has not been paid yet, so the next start pays it and sets
		// the flag.
		Play.Cur.flagHeroPointReturn = 0;
		DataManager.saveData(true);

		var back = play.Restart();
		Assert.Equal((17, 1), (Play.Cur.arenaPoint, Play.Cur.flagHeroPointReturn));   // 5*1.3^12 = 116 against 5*1.3^10*1.2^2 = 99
		Assert.Contains("[msg] Hero shop prices were changed. 17 soul points were returned to you.", back.Printed);
		// A second restart prints no refund, and arenaPoint stays 17.
		Assert.DoesNotContain("soul points were returned", back.Restart().Printed);
		Assert.Equal(17, Play.Cur.arenaPoint);
	}
}
