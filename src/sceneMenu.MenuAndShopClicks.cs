/*
 * Handles the main menu's button clicks. Most menu handlers return while GameManager.isHold is set
 * or a tutorial is running, then play a click sound, refresh a popup from DataManager.cur and show
 * it. Some popups come in pairs: opening one closes the other, and the close button reopens the
 * first (arena and hero shop, info and power open, boss and dragon shop). Shop and upgrade
 * handlers spend coin, ruby or point balances in DataManager.cur, raise levels through DataManager
 * and save at once. In-app purchases start in onClickPopupShopBuy and are granted in
 * setBuyShopItem, linked by the m_bShowBuyResultPopup flag.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class sceneMenu : SceneSingleton<sceneMenu>
{
	public void onClickMenuHeroShop()
	{
		// Both guards return before the click sound, so a blocked press makes no sound.
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		// The hero shop opens only when winCntArena is strictly above ARENA_SHOP_START_MIN. With a
		// minimum of 10, ten wins still show the message with the number colored, and eleven close
		// the arena popup and open the shop.
		if (DataManager.cur.winCntArena <= LevelManager.ARENA_SHOP_START_MIN)
		{
			string color = Util.GetColorText(LevelManager.ARENA_SHOP_START_MIN.ToString(), GameDef.DEF_COIN_COLOR);
			string msg = string.Format(I18NManager.GetLocalI18N("SOUL_STONE_START_MIN"), color);
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg, null);
		}
		else
		{
			this.closePopup(this.menuArena);
			this.refreshPopupHeroShop();
			this.showPopup(this.menuHeroShop, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
		}
	}

	/// <summary>
	/// Zeroes both tutorial PlayerPrefs keys before TutorialManager.init and setCheck are called.
	/// Unlike most handlers here, it has no hold or tutorial guard and plays no click sound.
	/// </summary>
	public void onClickMenuTutorial()
	{
		this.closePopup(this.menuSetup);
		PlayerPrefs.SetInt("tutorialStep", 0);
		PlayerPrefs.SetInt("tutorialClear", 0);
		SceneSingleton<TutorialManager>.instance.init();
		SceneSingleton<TutorialManager>.instance.setCheck();
	}

	public void onClickMenuShop()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.refreshPopupShop();
		this.showPopup(this.menuShop, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	/// <summary>
	/// Unlocks the next power stage when every requirement is met. Only heroState 0 and 1 can still
	/// open; at 2 or more the handler returns right after the sound.
	/// </summary>
	public void onClickMenuPowerOpen()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		if (DataManager.cur.heroState >= 2)
		{
			return;
		}
		// Row i of the requirement list compares a current value with the required value for the
		// current stage. Row 0 is the count of the stage's devil stone type, row 1
		// devilPowerOpenCnt, row 2 arena wins, row 3 bossMax and row 4 achievement data 5. A row
		// past 4 keeps current at 0, and the first unmet row stops the loop.
		bool canOpen = true;
		for (int i = 0; i < this.textPopupOpenPowerInfoArange.Length; i++)
		{
			double current = 0.0;
			double required = 0.0;
			if (i == 0)
			{
				if (DataManager.cur.heroState == 0)
				{
					current = LevelManager.getDevilStoneTypeCnt(GameDef.DevilStoneType.DevilStoneType_OpenPower1);
				}
				else if (DataManager.cur.heroState == 1)
				{
					current = LevelManager.getDevilStoneTypeCnt(GameDef.DevilStoneType.DevilStoneType_OpenPower2);
				}
			}
			else if (i == 1)
			{
				current = DataManager.cur.devilPowerOpenCnt;
			}
			else if (i == 2)
			{
				current = DataManager.cur.winCntArena;
			}
			else if (i == 3)
			{
				current = DataManager.cur.bossMax;
			}
			else if (i == 4)
			{
				current = Singleton<DataManager>.instance.getAchievemnetData(5);
			}
			// Requirements come from the table for the stage being opened. For example, at
			// heroState 0 with getOpenPowerSkill1Data(2) returning 50 and only 40 arena wins, row
			// 2 fails and the requirement popup is shown instead.
			if (DataManager.cur.heroState == 0)
			{
				required = LevelManager.getOpenPowerSkill1Data(i);
			}
			else if (DataManager.cur.heroState == 1)
			{
				required = LevelManager.getOpenPowerSkill2Data(i);
			}
			if (current < required)
			{
				canOpen = false;
				break;
			}
		}
		if (canOpen)
		{
			// heroState is raised, saved and the info popup refreshed inside the fade's first
			// callback, not at the click itself.
			Singleton<FadeManager>.instance.setFadeIn(FadeManager.timeFade, new Action(delegate
			{
				DataManager.cur.heroState++;
				DataManager.saveData(true);
				this.refreshPopupInfo();
			}), delegate
			{
			});
		}
		else
		{
			// On any unmet row, the info popup gives way to the power open popup, whose close
			// button reopens info.
			this.closePopup(this.menuInfo);
			this.refreshPopupPowerOpen();
			this.showPopup(this.menuPowerOpen, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
		}
	}

	public void onClickMenuPowerOpenName()
	{
		this.closePopup(this.menuInfo);
		this.showPopup(this.menuOpenPowerName, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuAchievement()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.refreshPopupAchievement();
		this.showPopup(this.menuAchievement, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuRank()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.showPopup(this.menuRankType, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuTips()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		// The tip key is "TIPS_" followed by a number from GameManager.range(1, DEF_TIP_SIZE), and
		// the text is shown in the character message box.
		string message = I18NManager.Get("TIPS_" + GameManager.range(1, GameDef.DEF_TIP_SIZE));
		SceneSingleton<TutorialManager>.instance.showCharacterTipMsg(message);
	}

	public void onClickMenuSetup()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.refreshPopupSetup();
		this.showPopup(this.menuSetup, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuGameOption()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		// onClickPopupSetupClose runs first: it applies the volume sliders, saves and closes the
		// setup popup, and plays a second click sound.
		this.onClickPopupSetupClose();
		this.refreshPopupGameOption();
		this.showPopup(this.menuGameOption, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuDugeon()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.popupDugeonCheck5num();
		this.refreshPopupLevelStage();
		this.showPopup(this.menuDugeon, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuBoss()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.refreshPopupBoss();
		// flagEnterGame is reset to 0 whenever the boss, hero or arena popup opens.
		this.flagEnterGame = 0;
		this.showPopup(this.menuBoss, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuHero()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.refreshPopupHero();
		this.refreshPopupDevilStone();
		this.flagEnterGame = 0;
		this.showPopup(this.menuHero, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuDevilShop()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.closePopup(this.menuHero);
		this.refreshPopupDevilShop();
		this.showPopup(this.menuDevilShop, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuDevilStone(int num)
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		// Records the chosen slot in popoupDevilStoneIndex and clears m_bShowPopup before the type
		// choice is built.
		this.m_bShowPopup = false;
		this.popoupDevilStoneIndex = num;
		string rubyUnit = " " + I18NManager.Get("RUBY");
		// Each of the four price labels is the formatted ruby price, a space and the localized
		// ruby word, all in the ruby color. The hero popup is then closed so the type choice shows
		// alone.
		this.textPopupHeroDevilStoneType1.text = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(LevelManager.devilStonePriceLow, MoneyManager.GameType.MoneyType_One) + rubyUnit, GameDef.DEF_RUBY_COLOR);
		this.textPopupHeroDevilStoneType2.text = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(LevelManager.devilStonePriceMid, MoneyManager.GameType.MoneyType_One) + rubyUnit, GameDef.DEF_RUBY_COLOR);
		this.textPopupHeroDevilStoneType3.text = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(LevelManager.devilStonePriceHigh, MoneyManager.GameType.MoneyType_One) + rubyUnit, GameDef.DEF_RUBY_COLOR);
		this.textPopupHeroDevilStoneType4.text = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(LevelManager.devilStonePriceHigh5, MoneyManager.GameType.MoneyType_One) + rubyUnit, GameDef.DEF_RUBY_COLOR);
		this.closePopup(this.menuHero);
		this.showPopup(this.menuDevilStoneType, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuArena()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.refreshPopupArena();
		this.refreshPopupSoulStone();
		this.flagEnterGame = 0;
		this.showPopup(this.menuArena, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuWeapon()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.refreshPopupWeapon();
		this.refreshPopupWeaponManaStone();
		this.showPopup(this.menuWeapon, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuSkill()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.refreshPopupSkill();
		this.showPopup(this.menuSkill, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickMenuCredits()
	{
		if (GameManager.isHold)
		{
			return;
		}
		if (SceneSingleton<TutorialManager>.instance.isTutorial())
		{
			return;
		}
		SoundManager.playSFX("click");
		this.refreshPopupTitle();
		this.showPopup(this.menuTitle, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickPopupInfoClose()
	{
		SoundManager.playSFX("click");
		this.closePopup(this.menuInfo);
	}

	public void onClickPopupShopRestore()
	{
		// Unlike onClickPopupShopBuy, this does not set m_bShowBuyResultPopup.
		this.inApp.RestorePurchases();
	}

	public void onClickPopupShopBuy(int i)
	{
		// Entries 0, 1 and 2 can each be owned once. If the matching flag is above 0, a message is
		// shown and no purchase starts.
		if ((i == 0 && DataManager.cur.autoSpeed > 0) || (i == 1 && DataManager.cur.passAd > 0) || (i == 2 && DataManager.cur.tryDouble > 0))
		{
			string msg = I18NManager.Get("SHOP_BUY_ALEADY_HAVE");
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg, null);
			return;
		}
		// This flag tells setBuyShopItem to show a result message. It is set for any index,
		// including one above 11, for which no product is requested.
		this.m_bShowBuyResultPopup = true;
		// Each index from 0 to 11 maps to a fixed product ID string passed to inApp.BuyProductID.
		if (i == 0)
		{
			this.inApp.BuyProductID("auto");
		}
		else if (i == 1)
		{
			this.inApp.BuyProductID("pass");
		}
		else if (i == 2)
		{
			this.inApp.BuyProductID("trycnt");
		}
		else if (i == 3)
		{
			this.inApp.BuyProductID("randruby");
		}
		else if (i == 4)
		{
			this.inApp.BuyProductID("soul1");
		}
		else if (i == 5)
		{
			this.inApp.BuyProductID("dragon1");
		}
		else if (i == 6)
		{
			this.inApp.BuyProductID("ruby1");
		}
		else if (i == 7)
		{
			this.inApp.BuyProductID("ruby2");
		}
		else if (i == 8)
		{
			this.inApp.BuyProductID("ruby3");
		}
		else if (i == 9)
		{
			this.inApp.BuyProductID("ruby4");
		}
		else if (i == 10)
		{
			this.inApp.BuyProductID("magicbook1");
		}
		else if (i == 11)
		{
			this.inApp.BuyProductID("doublemoney");
		}
	}

	/// <summary>
	/// Grants the item for an in-app type, then saves, refreshes balances and the shop. A message
	/// is shown only if m_bShowBuyResultPopup was set, and the flag is cleared so one purchase
	/// gives one message.
	/// </summary>
	public void setBuyShopItem(GameDef.InAppType i)
	{
		if (i == GameDef.InAppType.InAppType_Auto)
		{
			DataManager.cur.autoSpeed = 1;
		}
		else if (i == GameDef.InAppType.InAppType_Pass)
		{
			DataManager.cur.passAd = 1;
		}
		else if (i == GameDef.InAppType.InAppType_TryCnt)
		{
			// Clears both wait timers and sets arena and boss tries to twice their defaults.
			// tryDouble marks the item as owned, so onClickPopupShopBuy refuses it later.
			DataManager.cur.timeArena = 0f;
			DataManager.cur.timeBoss = 0f;
			DataManager.cur.tryDouble = 1;
			DataManager.cur.tryCntArena = LevelManager.DEF_TRYCNT_ARENA * 2;
			DataManager.cur.tryCntBoss = LevelManager.DEF_TRYCNT_BOSS * 2;
		}
		else if (i == GameDef.InAppType.InAppType_RandRuby)
		{
			double randomRubyByLv = Singleton<LevelManager>.instance.getRandomRubyByLv();
			DataManager.cur.ruby += randomRubyByLv;
		}
		else if (i == GameDef.InAppType.InAppType_DoubleMoeny)
		{
			// Doubles the balances held at the moment of the grant, so 500 ruby and 20000 coin
			// become 1000 and 40000.
			DataManager.cur.ruby *= 2.0;
			DataManager.cur.coin *= 2.0;
		}
		else if (i == GameDef.InAppType.InAppType_Soul1)
		{
			DataManager.cur.arenaPoint += 10000;
		}
		else if (i == GameDef.InAppType.InAppType_Dragon1)
		{
			DataManager.cur.bossPoint += 5000;
		}
		else if (i == GameDef.InAppType.InAppType_Ruby1)
		{
			DataManager.cur.ruby += 300.0;
		}
		else if (i == GameDef.InAppType.InAppType_Ruby2)
		{
			DataManager.cur.ruby += 1600.0;
		}
		else if (i == GameDef.InAppType.InAppType_Ruby3)
		{
			DataManager.cur.ruby += 3000.0;
		}
		else if (i == GameDef.InAppType.InAppType_Ruby4)
		{
			DataManager.cur.ruby += 6200.0;
		}
		else if (i == GameDef.InAppType.InAppType_MagicBook1)
		{
			DataManager.cur.magicBookPoint += 5000.0;
		}
		DataManager.saveData(true);
		this.refreshCoin();
		this.refreshPopupShop();
		if (!this.m_bShowBuyResultPopup)
		{
			return;
		}
		this.m_bShowBuyResultPopup = false;
		int[] shopIdx = { 0, 1, 2, 3, 11, 4, 5, 10, 6, 7, 8, 9 }; // the shop list's entry of each InAppType (onClickPopupShopBuy)
		// (int)i must be 0 to 11 to index shopIdx, and the result plus one names the string key.
		// For example, enum value 4 gives shopIdx 11 and key SHOP_NAME_12.
		string str = Util.GetColorText(I18NManager.Get("SHOP_NAME_" + (shopIdx[(int)i] + 1).ToString()), GameDef.DEF_COIN_COLOR);
		string msg = str + " " + I18NManager.Get("SHOP_BUY_OK");
		SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg, null);
	}

	public void onClickPopupItemClose()
	{
		SoundManager.playSFX("click");
		this.closePopup(this.menuItem);
	}

	public void onClickPopupDragonShopClose()
	{
		SoundManager.playSFX("click");
		this.closePopup(this.menuDragonShop);
		this.showPopup(this.menuBoss, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickPopupHeroShopClose()
	{
		SoundManager.playSFX("click");
		// Refreshes the arena and soul stone contents, then reopens the arena popup that
		// onClickMenuHeroShop closed.
		this.closePopup(this.menuHeroShop);
		this.refreshPopupArena();
		this.refreshPopupSoulStone();
		this.showPopup(this.menuArena, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	/// <summary>
	/// Upgrades the item at popoupItemIndex. A level cap of 0 means no cap; otherwise a level at or
	/// above the cap returns with nothing saved. Level 0 means locked, and the item opens for
	/// getItemOpenPrice in ruby. Save and refresh run after every attempt, whether it succeeded or
	/// not.
	/// </summary>
	public void onClickPopupItemUpgrade()
	{
		int itemLv = Singleton<DataManager>.instance.getItemLv(this.popoupItemIndex);
		int levelMax = Singleton<LevelManager>.instance.ITEM_LEVEL_MAX[this.popoupItemIndex];
		if (itemLv >= levelMax && levelMax != 0)
		{
			return;
		}
		// Balances are read once before the price is worked out; each branch compares against
		// these copies and subtracts from DataManager.cur.
		double coin = DataManager.cur.coin;
		double ruby = DataManager.cur.ruby;
		if (itemLv > 0)
		{
			double coinPrice = 0.0;
			double rubyPrice = 0.0;
			// Items 2 and 6 upgrade for ruby on a geometric curve. Every other item costs coin
			// from getItemUpgradePrice, which takes only the level.
			if (this.popoupItemIndex == 2 || this.popoupItemIndex == 6)
			{
				double basePrice = 0.0;
				if (this.popoupItemIndex == 2)
				{
					basePrice = Singleton<LevelManager>.instance.ITEM_EFFECT_START[this.popoupItemIndex];
					// For item 2, the price is ITEM_EFFECT_START[2] times ITEM_UPGRADE_ADD raised
					// to level minus one. With 100 and 1.5, level 1 costs 100 and level 3 costs
					// 225.
					rubyPrice = basePrice * Math.Pow(Singleton<LevelManager>.instance.ITEM_UPGRADE_ADD, itemLv - 1);
				}
				else if (this.popoupItemIndex == 6)
				{
					basePrice = Singleton<LevelManager>.instance.ITEM_OPEN_PRICE[this.popoupItemIndex];
					// Item 6 uses ITEM_OPEN_PRICE[6] and the full level as exponent, so with 100
					// and 1.5, level 2 costs 225.
					rubyPrice = basePrice * Math.Pow(Singleton<LevelManager>.instance.ITEM_UPGRADE_ADD, itemLv);
				}
				if (ruby >= rubyPrice)
				{
					DataManager.cur.ruby -= rubyPrice;
					Singleton<DataManager>.instance.setItemLv(this.popoupItemIndex, itemLv + 1);
				}
				else
				{
					string msg = I18NManager.GetLocalI18N("NOT_ENOUGHT_RUBY");
					SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg, null);
				}
			}
			else
			{
				coinPrice = Singleton<LevelManager>.instance.getItemUpgradePrice(itemLv);
				if (coin >= coinPrice)
				{
					DataManager.cur.coin -= coinPrice;
					Singleton<DataManager>.instance.setItemLv(this.popoupItemIndex, itemLv + 1);
				}
				else
				{
					string msg2 = I18NManager.GetLocalI18N("NOT_ENOUGHT_COIN");
					SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg2, null);
				}
			}
		}
		else
		{
			double openPrice = Singleton<LevelManager>.instance.getItemOpenPrice(this.popoupItemIndex);
			if (ruby >= openPrice)
			{
				DataManager.cur.ruby -= openPrice;
				Singleton<DataManager>.instance.setItemLv(this.popoupItemIndex, itemLv + 1);
			}
			else
			{
				string msg3 = I18NManager.GetLocalI18N("NOT_ENOUGHT_RUBY");
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg3, null);
			}
		}
		DataManager.saveData(true);
		this.refreshCoin();
		this.refreshPopupItem();
	}

	/// <summary>
	/// Uses the same open-or-upgrade pattern as items but pays from bossPoint. The upgrade price
	/// takes only the level, and the open price takes the slot index; a cap of 0 means no cap.
	/// </summary>
	public void onClickPopupDragonItemUpgrade()
	{
		int dragonItemLv = Singleton<DataManager>.instance.getDragonItemLv(this.popoupDragonShopIndex);
		int levelMax = Singleton<LevelManager>.instance.DRAGON_ITEM_LEVEL_MAX[this.popoupDragonShopIndex];
		if (dragonItemLv >= levelMax && levelMax != 0)
		{
			return;
		}
		double bossPoint = DataManager.cur.bossPoint;
		if (dragonItemLv > 0)
		{
			int upgradePrice = Singleton<LevelManager>.instance.getDragonItemUpgradePrice(dragonItemLv);
			if (bossPoint >= upgradePrice)
			{
				DataManager.cur.bossPoint -= upgradePrice;
				Singleton<DataManager>.instance.setDragonItemLv(this.popoupDragonShopIndex, dragonItemLv + 1);
			}
			else
			{
				string msg = I18NManager.GetLocalI18N("NOT_ENOUGHT_POINT");
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg, null);
			}
		}
		else
		{
			int openPrice = Singleton<LevelManager>.instance.getDragonItemOpenPrice(this.popoupDragonShopIndex);
			if (bossPoint >= openPrice)
			{
				DataManager.cur.bossPoint -= openPrice;
				Singleton<DataManager>.instance.setDragonItemLv(this.popoupDragonShopIndex, dragonItemLv + 1);
			}
			else
			{
				string msg2 = I18NManager.GetLocalI18N("NOT_ENOUGHT_POINT");
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg2, null);
			}
		}
		DataManager.saveData(true);
		this.refreshPopupDragonShop();
	}

	/// <summary>
	/// Pays from arenaPoint, the same balance the devil shop spends. The price from
	/// getHeroItemUpgradePriceNew is cast to int, dropping any fraction, so 1234.9 is charged as
	/// 1234.
	/// </summary>
	public void onClickPopupHeroItemUpgrade()
	{
		int heroItemLv = Singleton<DataManager>.instance.getHeroItemLv(this.popoupHeroShopIndex);
		int levelMax = Singleton<LevelManager>.instance.HERO_ITEM_LEVEL_MAX[this.popoupHeroShopIndex];
		if (heroItemLv >= levelMax && levelMax != 0)
		{
			return;
		}
		double arenaPoint = DataManager.cur.arenaPoint;
		if (heroItemLv > 0)
		{
			int upgradePrice = (int)Singleton<LevelManager>.instance.getHeroItemUpgradePriceNew(this.popoupHeroShopIndex, heroItemLv);
			if (arenaPoint >= upgradePrice)
			{
				DataManager.cur.arenaPoint -= upgradePrice;
				Singleton<DataManager>.instance.setHeroItemLv(this.popoupHeroShopIndex, heroItemLv + 1);
			}
			else
			{
				string msg = I18NManager.GetLocalI18N("NOT_ENOUGHT_POINT");
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg, null);
			}
		}
		else
		{
			int openPrice = Singleton<LevelManager>.instance.getHeroItemOpenPrice(this.popoupHeroShopIndex);
			if (arenaPoint >= openPrice)
			{
				DataManager.cur.arenaPoint -= openPrice;
				Singleton<DataManager>.instance.setHeroItemLv(this.popoupHeroShopIndex, heroItemLv + 1);
			}
			else
			{
				string msg2 = I18NManager.GetLocalI18N("NOT_ENOUGHT_POINT");
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg2, null);
			}
		}
		DataManager.saveData(true);
		this.refreshPopupHeroShop();
	}

	/// <summary>
	/// Pays from arenaPoint like the hero shop. The upgrade price depends on both slot and level
	/// and is also truncated to int.
	/// </summary>
	public void onClickPopupDevilItemUpgrade()
	{
		int devilItemLv = Singleton<DataManager>.instance.getDevilItemLv(this.popoupDevilShopIndex);
		int levelMax = Singleton<LevelManager>.instance.DEVIL_ITEM_LEVEL_MAX[this.popoupDevilShopIndex];
		if (devilItemLv >= levelMax && levelMax != 0)
		{
			return;
		}
		double arenaPoint = DataManager.cur.arenaPoint;
		if (devilItemLv > 0)
		{
			int upgradePrice = (int)Singleton<LevelManager>.instance.getDevilItemUpgradePrice(this.popoupDevilShopIndex, devilItemLv);
			if (arenaPoint >= upgradePrice)
			{
				DataManager.cur.arenaPoint -= upgradePrice;
				Singleton<DataManager>.instance.setDevilItemLv(this.popoupDevilShopIndex, devilItemLv + 1);
			}
			else
			{
				string msg = I18NManager.GetLocalI18N("NOT_ENOUGHT_POINT");
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg, null);
			}
		}
		else
		{
			int openPrice = Singleton<LevelManager>.instance.getDevilItemOpenPrice(this.popoupDevilShopIndex);
			if (arenaPoint >= openPrice)
			{
				DataManager.cur.arenaPoint -= openPrice;
				Singleton<DataManager>.instance.setDevilItemLv(this.popoupDevilShopIndex, devilItemLv + 1);
			}
			else
			{
				string msg2 = I18NManager.GetLocalI18N("NOT_ENOUGHT_POINT");
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, msg2, null);
			}
		}
		DataManager.saveData(true);
		this.refreshPopupDevilShop();
	}

	public void onClickPopupInfoShop()
	{
		SoundManager.playSFX("click");
		this.closePopup(this.menuShop);
	}

	public void onClickPopupAchievementClose()
	{
		SoundManager.playSFX("click");
		this.closePopup(this.menuAchievement);
	}

	/// <summary>
	/// Claims a reward once the achievement's data reaches getAchievemnetMax for its current level;
	/// otherwise it returns after the sound.
	/// </summary>
	public void onClickPopupAchievementClick(int num)
	{
		SoundManager.playSFX("click");
		int achievemnetLv = Singleton<DataManager>.instance.getAchievemnetLv(num);
		double achievemnetData = Singleton<DataManager>.instance.getAchievemnetData(num);
		double achievemnetMax = Singleton<LevelManager>.instance.getAchievemnetMax(num, achievemnetLv);
		if (achievemnetData < achievemnetMax)
		{
			return;
		}
		// The reward grows by one ruby per level already claimed. With ACHIEVEMENT_REWARD_RUBY at
		// 10 and level 3, the claim gives 13 ruby and moves the achievement to level 4, whose max
		// is checked on the next click.
		double rewardRuby = Singleton<LevelManager>.instance.ACHIEVEMENT_REWARD_RUBY + achievemnetLv;
		Singleton<DataManager>.instance.setAchievemnetLv(num, achievemnetLv + 1);
		DataManager.cur.ruby += rewardRuby;
		this.refreshCoin();
		this.refreshPopupAchievement();
		DataManager.saveData(true);
		// The new-achievement icon is refreshed only after the raised level has been saved.
		this.refreshAchivementNewIcon();
	}

	public void onClickPopupSetupLinkCafe()
	{
		SoundManager.playSFX("click");
		// Opens the community page through Application.OpenURL.
		Application.OpenURL("http://community.example/game");
	}

	public void onClickPopupSetupRestartOption()
	{
	}

	public void onClickPopupGameOptionPlus()
	{
		SoundManager.playSFX("click");
		// restartNum can rise only while stageMax reaches the next step. With RESTART_COUNT 100
		// and stageMax 250, it can go from 0 to 1 and 1 to 2, but not to 3, which needs 300.
		// Neither button saves; the value is written by the next saveData, such as the one when
		// the game option popup closes.
		if (DataManager.cur.stageMax >= (DataManager.cur.restartNum + 1) * LevelManager.RESTART_COUNT)
		{
			DataManager.cur.restartNum++;
			this.refreshPopupGameOption();
		}
	}

	public void onClickPopupGameOptionMinus()
	{
		SoundManager.playSFX("click");
		if (DataManager.cur.restartNum > 0)
		{
			DataManager.cur.restartNum--;
			this.refreshPopupGameOption();
		}
	}

	public void onClickPopupSetupClose()
	{
		SoundManager.playSFX("click");
		Slider musicSlider = this.popupSetupMusic.GetComponent<Slider>();
		Slider soundSlider = this.popupSetupSound.GetComponent<Slider>();
		// Sliders run 0 to 100 and volumes 0 to 1, so a slider at 75 gives 0.75. Music goes
		// through setBgmVoulme, while sound effects are set by assigning sfxVolume directly.
		SoundManager.setBgmVoulme(musicSlider.value / 100f);
		SoundManager.sfxVolume = soundSlider.value / 100f;
		DataManager.saveData(true);
		this.closePopup(this.menuSetup);
	}

	public void onClickPopupGameOptionClose()
	{
		SoundManager.playSFX("click");
		Slider shakeScreenSlider = this.popupSetupShakeScreen.GetComponent<Slider>();
		Slider damageEffectSlider = this.popupSetupDamageEffect.GetComponent<Slider>();
		Slider restartSlider = this.popupSetupRestart.GetComponent<Slider>();
		Slider arenaAutoRestartSlider = this.popupSetupArenAutoRestart.GetComponent<Slider>();
		Slider reduceEffectSlider = this.popupSetupReduceEffect.GetComponent<Slider>();
		// Each slider value is truncated to int when stored, then all five are saved together
		// before the popup closes.
		DataManager.cur.shakeScreen = (int)shakeScreenSlider.value;
		DataManager.cur.damageEffect = (int)damageEffectSlider.value;
		DataManager.cur.restart = (int)restartSlider.value;
		DataManager.cur.arenaAutoRestart = (int)arenaAutoRestartSlider.value;
		DataManager.cur.reduceEffect = (int)reduceEffectSlider.value;
		DataManager.saveData(true);
		this.closePopup(this.menuGameOption);
	}

	public void onClickPopupSetupCloudSave()
	{
		SoundManager.playSFX("click");
		string msg = I18NManager.Get("CLOUD_SAVE");
		// The snapshot is taken at the click, before confirmation: DataManager.cur is serialized
		// to a stream and encoded as Base64. Changes made while the dialog is open are not in the
		// uploaded copy.
		string data = Convert.ToBase64String(Util.SerializeToStream<DataManager.GameData>(DataManager.cur).ToArray());
		// Only a Yes runs the upload. The catch reports failure for an exception thrown by the
		// SaveToCloud call itself.
		SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_YesNo, msg, delegate()
		{
			try
			{
				Singleton<PlayCloudDataManager>.instance.SaveToCloud(data);
			}
			catch
			{
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, I18NManager.Get("CLOUD_SAVE_F"), null);
			}
		});
	}

	public void onClickPopupSetupCloudLoad()
	{
		// While timeLoadLimit is above 0, the button does nothing, not even the click sound. A
		// successful load sets it to DEF_LIMIT_CLOULD_LOAD.
		if (DataManager.cur.timeLoadLimit > 0f)
		{
			return;
		}
		string msg = I18NManager.Get("CLOUD_LOAD");
		SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_YesNo, msg, delegate()
		{
			// The catch covers exceptions thrown while LoadFromCloud is being called.
			try
			{
				string dataString = string.Empty;
				Singleton<PlayCloudDataManager>.instance.LoadFromCloud(delegate(string dataToLoad)
				{
					dataString = dataToLoad;
					// The cloud string replaces DataManager.cur at once. A level of 0 or below
					// counts as bad data, and loadData() without arguments restores the local save
					// before the failure message.
					Singleton<DataManager>.instance.loadData(dataString);
					if (DataManager.cur.lv <= 0)
					{
						Singleton<DataManager>.instance.loadData();
						SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, I18NManager.Get("CLOUD_LOAD_F"), null);
					}
					else
					{
						// Success starts the reload cooldown, saves the loaded data locally and
						// refreshes the whole menu.
						DataManager.cur.timeLoadLimit = GameDef.DEF_LIMIT_CLOULD_LOAD;
						DataManager.saveData(true);
						this.refresh();
						SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, I18NManager.Get("CLOUD_LOAD_S"), null);
					}
				});
			}
			catch
			{
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, I18NManager.Get("CLOUD_LOAD_F"), null);
			}
		});
	}

	public void onClickPopupSetupChangeMusic()
	{
		Slider musicSlider = this.popupSetupMusic.GetComponent<Slider>();
		// Applies the music slider while it moves; nothing is saved until the setup popup closes.
		SoundManager.setBgmVoulme(musicSlider.value / 100f);
	}

	public void onClickPopupPowerOpenClose()
	{
		SoundManager.playSFX("click");
		this.closePopup(this.menuPowerOpen);
		this.showPopup(this.menuInfo, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickPopupDugeonClose()
	{
		SoundManager.playSFX("click");
		this.closePopup(this.menuDugeon);
	}

	public void onClickPopupCouponClose()
	{
		SoundManager.playSFX("click");
		this.closePopup(this.menuCoupon);
	}

	public void onClickPopupCouponInput()
	{
		SoundManager.playSFX("click");
		base.StartCoroutine(this.loadCoupon());
	}

	/// <summary>
	/// Sends the escaped input as a query through WWW, waits for the reply and splits it on commas.
	/// A first field of "0" means the coupon does not exist, and "2" means it was used. "1" with at
	/// least four fields is success, carrying a type key, a coin amount and a ruby amount.
	/// </summary>
	private IEnumerator loadCoupon()
	{
		DebugManager.Log("coupon start");
		string url = "http://coupon.example/game/coupon.php?id=" + Uri.EscapeDataString(this.popupCouponInputField.text);
		DebugManager.Log(url);
		WWW www = new WWW(url);
		yield return www;
		string data = www.text;
		DebugManager.Log(data);
		string[] splitData = data.Split(new char[]
		{
			','
		});
		if (splitData[0] == "0")
		{
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, I18NManager.Get("COUPON_NO_EXIST"), null);
			this.popupCouponInputField.text = string.Empty;
		}
		else if (splitData[0] == "2")
		{
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, I18NManager.Get("COUPON_USED"), null);
			this.popupCouponInputField.text = string.Empty;
		}
		else if (splitData[0] == "1" && splitData.Length >= 4)
		{
			// The type check marks the type as used in PlayerPrefs before the amounts are parsed.
			// When the type was already used, the input field is left as typed.
			if (!this.popupCouponCheckType(splitData[1]))
			{
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, I18NManager.Get("COUPON_USED_TYPE"), null);
			}
			else
			{
				// Amounts are parsed with double.Parse; a reply of "1,event,1000,50" adds 1000
				// coin and 50 ruby, then saves.
				double couponCoin = double.Parse(splitData[2]);
				double couponRuby = double.Parse(splitData[3]);
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, I18NManager.Get("COUPON_OK"), null);
				this.popupCouponInputField.text = string.Empty;
				DataManager.cur.coin += couponCoin;
				DataManager.cur.ruby += couponRuby;
				DataManager.saveData(true);
				this.refreshCoin();
			}
		}
		else
		{
			// No answer (a network failure gives empty text) or one the game does not know.
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, I18NManager.Get("COUPON_FAIL"), null);
		}
		yield break;
	}

	public bool popupCouponCheckType(string str)
	{
		// Checks and marks in one step, using the coupon type string itself as the PlayerPrefs
		// key. The first call for a key stores 1 and returns true; every later call on this device
		// returns false.
		int usedFlag = PlayerPrefs.GetInt(str, 0);
		if (usedFlag == 0)
		{
			PlayerPrefs.SetInt(str, 1);
			return true;
		}
		return false;
	}

	public void onClickPopupDugeonStart()
	{
		SoundManager.playSFX("click");
		// complete plays the game music and start effect, and below DEF_TEACHER_HEP_LV shows a
		// help tip.
		Action complete = delegate()
		{
			SoundManager.playBgm("bgmGame");
			Singleton<UnitManager>.instance.setStartEffect();
			if (DataManager.cur.lv < GameDef.DEF_TEACHER_HEP_LV)
			{
				string message = I18NManager.Get("TEACHER_HELP");
				SceneSingleton<TutorialManager>.instance.showCharacterTipMsg(message);
			}
		};
		Action startGame = delegate()
		{
			GameManager.gameMode = GameDef.GameMode.GameMode_Normal;
			GameManager.gameType = GameDef.GameType.GameType_Normal;
			Singleton<GameManager>.instance.gameStart();
			this.closePopup(this.menuDugeon);
			SceneSingleton<sceneManager>.instance.gotoGame();
		};
		// startGame goes in as the first callback and complete as the second, the same order
		// onClickMenuPowerOpen uses. startGame sets normal mode and type before gameStart, then
		// closes the dungeon popup and switches to the game.
		Singleton<FadeManager>.instance.setFadeIn(FadeManager.timeFade, startGame, complete);
	}

	public void onClickPopupDugeonLeft()
	{
		SoundManager.playSFX("click");
		// Steps back 5 stages, and the clamp below turns a negative result into 0, so 3 becomes -2
		// and then 0. The value is not saved here.
		if (DataManager.cur.stageCur > 0)
		{
			DataManager.cur.stageCur -= 5;
		}
		if (DataManager.cur.stageCur < 0)
		{
			DataManager.cur.stageCur = 0;
		}
		this.refreshPopupLevelStage();
	}

	public void onClickPopupDugeonLeft100()
	{
		SoundManager.playSFX("click");
		// The same clamp applies, so 250 becomes 150 and 40 becomes 0, again without saving.
		DataManager.cur.stageCur -= 100;
		if (DataManager.cur.stageCur < 0)
		{
			DataManager.cur.stageCur = 0;
		}
		this.refreshPopupLevelStage();
	}

	/// <summary>
	/// Unlike the step buttons, jumping to stage 0 saves at once.
	/// </summary>
	public void onClickPopupDugeonLeftAll()
	{
		SoundManager.playSFX("click");
		DataManager.cur.stageCur = 0;
		DataManager.saveData(true);
		this.refreshPopupLevelStage();
	}
}
