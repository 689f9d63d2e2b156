/*
 * Rebuilds the menu popups from saved player state. Each refresh method reads DataManager.cur or
 * the DataManager singleton, asks LevelManager for prices, caps and bonus values, formats numbers
 * with MoneyManager.getMoney and labels with I18NManager, then writes Text fields and toggles
 * GameObjects. The devil shop and skill popups use popoupDevilShopIndex and popoupSkillIndex,
 * which must be set before the call, to pick the highlighted slot, the detail text and the price.
 * refreshPopupInfo sets the header and the state-dependent buttons, then calls the seven per-stat
 * refreshers. None of these methods changes game data, so each can be called again whenever the
 * values behind it change.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class sceneMenu : SceneSingleton<sceneMenu> 
{
	/// <summary>
	/// Rebuilds the devil shop popup for the slot in popoupDevilShopIndex: the highlight, the
	/// darkened unowned slots, the name with its level, the price and a bonus line. The index is
	/// also used on DEVIL_ITEM_LEVEL_MAX and DEVIL_ITEM_EFFECT_START, so it has to be in range for
	/// both arrays.
	/// </summary>
	public void refreshPopupDevilShop()
	{
		// A fixed suffix added to both price strings below; it is not localized.
		string pointText = " Point";

		// The arenaPoint balance is concatenated raw, without the MoneyManager formatting the
		// prices use.
		textPopupDevilShopPoint.text = I18NManager.GetLocalI18N("POINT_NOW") + " : " + DataManager.cur.arenaPoint;

		// Only the highlight at position popoupDevilShopIndex is turned on. If the index is
		// outside the array, every highlight is off.
		for(int idx = 0; idx < selectDevilShop.Length; idx++)
		{
			GameObject img = selectDevilShop[idx];

			if( popoupDevilShopIndex == idx)
			{
				img.SetActive(true);
			}
			else
			{
				img.SetActive(false);
			}
		}

		// 어둡게하는 이미지
		for (int idx = 0; idx < darkDevilShop.Length; idx ++)
		{
			// A slot stays darkened while its item level is zero or below, so level 0 means the
			// item has not been bought.
			int level = Singleton<DataManager>.instance.getDevilItemLv(idx);
			
			GameObject darkimg = darkDevilShop[idx];
			
			if( level > 0)
			{
				darkimg.SetActive(false);
			}
			else
			{
				darkimg.SetActive(true);
			}
		}
		
		// The current level of the selected item drives every choice below: MAX text, buy or
		// upgrade group, and which bonus line is shown.
		int currentLevel = Singleton<DataManager>.instance.getDevilItemLv(popoupDevilShopIndex);
		
		// 설명
		string desc = I18NManager.GetLocalI18N("DEVIPSHOP_ITEM_DESC" + (popoupDevilShopIndex +1) );
		
		// 스킬레벨 최대치
		int skillLevelLimit = Singleton<LevelManager>.instance.DEVIL_ITEM_LEVEL_MAX[popoupDevilShopIndex];
		
		string strLevel = null;
		
		bool isMax = false;
		
		// A cap of 0 counts as no cap, so that item never reads MAX. For example, with a cap of 10
		// and a level of 10 or more, the level text becomes MAX and isMax blocks the next-value
		// arrow.
		if( currentLevel >= skillLevelLimit && skillLevelLimit != 0)
		{
			strLevel = "MAX";
			isMax = true;
		}
		else
		{
			// Below the cap, the plain level number is shown, including 0 for an unowned item.
			strLevel = currentLevel.ToString();
		}
		
		
		// 이름
		textPopupDevilShopName.text = " Lv." + strLevel + " "  + I18NManager.GetLocalI18N("DEVIPSHOP_ITEM_NAME" + (popoupDevilShopIndex +1 ));
		
		
		// An owned item (level above zero) shows the upgrade group with a level-based price. An
		// unowned item shows the buy group with the open price.
		if( currentLevel > 0)
		{
			popupDevilShopGroupUpgrade.SetActive(true);
			popupDevilShopGroupBuy.SetActive(false);


			// The price is looked up with the current level, so it is the cost of going from
			// currentLevel to currentLevel + 1.
			double price = Singleton<LevelManager>.instance.getDevilItemUpgradePrice(popoupDevilShopIndex, currentLevel);

			// The upgrade price is formatted with getMoney before the point suffix and coin colour
			// are applied.
			string priceStr = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(price, MoneyManager.GameType.MoneyType_One) + pointText ,GameDef.DEF_COIN_COLOR );

			textPopupDevilShopPrice.text = I18NManager.GetLocalI18N("UPGRADE_PRICE") + priceStr;


			string currentBonus = getDevilItemData(popoupDevilShopIndex, currentLevel);
			// The next-level bonus is fetched even at the cap, but it is appended only when isMax
			// is false.
			string nextBonus = getDevilItemData(popoupDevilShopIndex, currentLevel + 1);

			// ( 현재 값 -> 다음 값)
			desc += "\n";
			// Two newlines leave a blank line between the description and the bonus. The buy
			// branch adds only one.
			desc += "\n";
			desc += "(+";

			if(isMax == false)
			{
				// If the current bonus string is "5" and the next is "6", the line reads "(+5 ->
				// +6)". At the cap it reads just "(+5)".
				desc = desc + currentBonus + " -> +" + nextBonus;
			}
			else
			{
				desc += currentBonus;
			}

			desc += ")";
		}
		else
		{
			popupDevilShopGroupBuy.SetActive(true);
			popupDevilShopGroupUpgrade.SetActive(false);

			// The open price is concatenated directly, without the getMoney formatting used for
			// the upgrade price.
			string priceStr = Util.GetColorText(Singleton<LevelManager>.instance.getDevilItemOpenPrice(popoupDevilShopIndex) + pointText ,GameDef.DEF_COIN_COLOR );
			
			textPopupDevilShopPrice.text = I18NManager.GetLocalI18N("PRICE") + priceStr;
			


			// An unowned item shows its level 1 effect, taken from DEVIL_ITEM_EFFECT_START and
			// formatted by getDevilItemShowStr instead of getDevilItemData.
			double level1Bonus = Singleton<LevelManager>.instance.DEVIL_ITEM_EFFECT_START[popoupDevilShopIndex];
			desc += "\n";
			desc += "(+";

			desc += getDevilItemShowStr(popoupDevilShopIndex, level1Bonus);

			desc += ")";

		}

		
		// The description is written once, after both branches have appended their bonus text.
		textPopupDevilShopDesc.text = desc;

	}







	/// <summary>
	/// Fills the hero popup from heroCur and heroMax: the stage counter, the level-limit text, the
	/// hell mode toggle and the hero name.
	/// </summary>
	public void refreshPopupHero()
	{
		int idx = DataManager.cur.heroCur;
		
		// heroCur is clamped to the last index for display only. With DEF_HERO_SIZE 10, a heroCur
		// of 12 shows "(10/10)" and uses HERO_NAME_10. The checks below still read the unclamped
		// heroCur.
		if( idx >= GameDef.DEF_HERO_SIZE)
		{
			idx = GameDef.DEF_HERO_SIZE - 1;
		}
		
		textPopupHeroStage.text = "(" + (idx + 1).ToString() + "/" + GameDef.DEF_HERO_SIZE + ")";

		int levelLimit = Singleton<LevelManager>.instance.HERO_LEVEL_LIMIT;
		
		string strLevelLimit = null;
		
		// A hero before the highest one reached gets the HERO_END text in parentheses. The
		// frontier hero gets LEVEL_LIMIT. Both receive levelLimit as format argument 0.
		if( DataManager.cur.heroCur < DataManager.cur.heroMax)
		{
			strLevelLimit = "(" + string.Format( I18NManager.Get("HERO_END"), levelLimit) + ")";
		}
		else
		{
			strLevelLimit = string.Format( I18NManager.Get("LEVEL_LIMIT"), levelLimit );
		}

		// 하드모드 활성
		if( DataManager.cur.heroMax >= (GameDef.DEF_HERO_SIZE - 1) )
		{
			objPopupHeroHellMode.SetActive( true );
		}
		else
		{
			objPopupHeroHellMode.SetActive( false );
		}
		
		textPopupHeroLimit.text = strLevelLimit;
		textPopupHeroName.text = I18NManager.Get("HERO_NAME_" +  (idx + 1) );

		// The SOUL_SUMMON suffix is added only for an earlier hero whose getHeroLimitTime is at or
		// below zero.
		if (DataManager.cur.heroCur < DataManager.cur.heroMax && Singleton<DataManager>.instance.getHeroLimitTime(DataManager.cur.heroCur) <= 0f)
		{
			textPopupHeroName.text += "-"+I18NManager.Get("SOUL_SUMMON");
		}
	}

	
	
	
	
	public void refreshPopupSetup()
	{
		// Volumes are multiplied by 100 for the sliders, so a bgmVolume of 0.75 sets the music
		// slider to 75.
		float musicRat = SoundManager.bgmVolume * 100;
		float soundRat = SoundManager.sfxVolume * 100;
		
		Slider music = popupSetupMusic.GetComponent< Slider >();
		Slider sound = popupSetupSound.GetComponent< Slider >();
		
		music.value = musicRat;
		sound.value = soundRat;

		// Every setup refresh also calls refreshCloudLoad after the sliders are set.
		refreshCloudLoad();
	}
	
	
	
	/// <summary>
	/// Copies each saved game option into its slider, then builds the restart cost line from the
	/// restart count.
	/// </summary>
	public void refreshPopupGameOption()
	{
		//C 흔들림
		Slider shakeScreen = popupSetupShakeScreen.GetComponent< Slider >();
		
		//D 타격 효과 
		Slider damageEffect = popupSetupDamageEffect.GetComponent< Slider >();
		
		// 부활 광고 
		Slider restart = popupSetupRestart.GetComponent< Slider >();

		Slider arenaAutoRestart = popupSetupArenAutoRestart.GetComponent< Slider >();

		Slider reduceEffect = popupSetupReduceEffect.GetComponent< Slider >();
		
		// Saved option values go to the sliders unchanged, with none of the scaling the volume
		// sliders get.
		shakeScreen.value = DataManager.cur.shakeScreen;
		damageEffect.value = DataManager.cur.damageEffect;
		restart.value = DataManager.cur.restart;
		arenaAutoRestart.value = DataManager.cur.arenaAutoRestart;
		reduceEffect.value = DataManager.cur.reduceEffect;
		
		
		
		
		int cost = 0;
		
		// The cost grows linearly with restarts used: RESTART_COUNT times restartNum. A product of
		// zero or less is raised to 1, so the text never shows a cost of 0.
		cost = LevelManager.RESTART_COUNT * DataManager.cur.restartNum;
		
		if( cost <= 0)
		{
			cost = 1;
		}
		
		// The cost is formatted with getMoney MoneyType_One and coloured with the coin colour
		// before being inserted into the OPTION_RESTART text.
		string todayCostStr = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(cost, MoneyManager.GameType.MoneyType_One ),GameDef.DEF_COIN_COLOR );

		popupSetupTextRestart.text = string.Format(I18NManager.Get("OPTION_RESTART"), todayCostStr );
	}
	
	
	
	/// <summary>
	/// Fills every entry in objPopupShopList from the SHOP_NAME_n, SHOP_DESC_n and SHOP_PRICE_n
	/// keys, where n is the entry's position plus one.
	/// </summary>
	public void refreshPopupShop()
	{
		// The restore object is hidden on every refresh, and nothing in this method shows it
		// again.
		objPopupShopReStore.SetActive(false);

		for (int idx = 0; idx < objPopupShopList.Length; idx ++)
		{
			GameObject addItem = objPopupShopList[idx];
			shopList itemList = addItem.GetComponent< shopList >();
			
			string price = I18NManager.Get("SHOP_PRICE_" + ( idx+ 1).ToString() );
			string desc = I18NManager.Get("SHOP_DESC_" + ( idx+ 1).ToString() );

			// Only the fourth entry gets an extra line with the current getRandomRubyByLv amount.
			if (idx == 3)
			{
				double rubyCount = Singleton<LevelManager>.instance.getRandomRubyByLv();
				desc += "\n";
				// The "{0:#,###0}" format groups thousands, so 12345 becomes 12,345 in cultures
				// that use commas, and 0 still prints as 0.
				desc += Util.GetColorText("( "+string.Format("{0:#,###0}", rubyCount)+" "+I18NManager.Get("RUBY")+" )",GameDef.DEF_COIN_COLOR);
			}
			
			itemList.textName.text = I18NManager.Get("SHOP_NAME_" + ( idx+ 1).ToString() );
			itemList.textDesc.text = desc;
			
			// Only in Korean do the first three entries switch to the AREADY_HAVE text, once
			// autoSpeed, passAd or tryDouble is above zero. Every other case shows the price.
			if( I18NManager.currentLanguage == I18NManager.LanguageType.Korean )
			{
				// 한국어일 경우 다른 언어 표현 
				if( ( idx == 0 && DataManager.cur.autoSpeed > 0 ) ||
				    ( idx == 1 && DataManager.cur.passAd > 0 ) ||
				    ( idx == 2 && DataManager.cur.tryDouble > 0 ) 
				   )
				{
					itemList.textPrice.text = I18NManager.Get("AREADY_HAVE");
				}
				else
				{
					itemList.textPrice.text = price;
				}
			}
			else
			{
				itemList.textPrice.text = price;
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Refreshes the info popup header and state-dependent buttons, then every stat section.
	/// </summary>
	public void refreshPopupInfo()
	{
		int level = DataManager.cur.lv;
		
		// lv counts from zero, so lv 0 is shown as Lv.1.
		textPopupInfoBasicLv.text = "Lv." + (level + 1).ToString();
		
		double achievementPlayTime = DataManager.cur.achievementPlayTime;

		// 일수
		double dayValue = (achievementPlayTime / 60.0) / 60.0 / 24.0;

		// Play time is divided by 60, 60 and 24, which treats it as seconds. For example, 172800
		// gives "2 day". The "##0" format prints a whole number.
		textPopupInfoBasicPlayTime.text = dayValue.ToString("##0") + " day";
				
		// 히어로 상황 
		textPopupInfoBasicHeroState.text = I18NManager.Get("OPEN_SPECIAL" + DataManager.cur.heroState );
		
		// At heroState 0 and 1, the upgrade button shows the next OPEN_SPECIAL step. Any other
		// state hides the button.
		if( DataManager.cur.heroState == 0 )
		{
			textPopupInfoBtnUpgradeState.text = I18NManager.Get( "OPEN_SPECIAL" + 1 );
			
		}
		else if( DataManager.cur.heroState == 1 )
		{
			textPopupInfoBtnUpgradeState.text = I18NManager.Get( "OPEN_SPECIAL" + 2 );
		}
		else
		{
			popupInfoBtnUpgrade.SetActive(false);
		}
		
		// The power-name objects follow heroState: none at 0, the first at 1, the second at any
		// higher state.
		if( DataManager.cur.heroState == 0 )
		{
			popupInfoBtnOpenPowerName.SetActive(false);
			popupInfoBtnOpenPowerName2.SetActive(false);
		}
		else if( DataManager.cur.heroState == 1 )
		{
			popupInfoBtnOpenPowerName.SetActive(true);
			popupInfoBtnOpenPowerName2.SetActive(false);
		}
		else
		{
			popupInfoBtnOpenPowerName.SetActive(false);
			popupInfoBtnOpenPowerName2.SetActive(true);
		}
		
		// Each stat section builds its own texts from LevelManager and DataManager and reads
		// nothing the others write, so the call order does not matter.
		refreshPopupInfoPower();
		refreshPopupInfoMana();
		refreshPopupInfoCriticalDamage();
		refreshPopupInfoCriticalRate();
		refreshPopupInfoGetGold();
		refreshPopupInfoGetRuby();
		refreshPopupInfoDefense();
		
		// Box icon 1 is shown only at heroState 0. Every other state shows icon 2.
		if( DataManager.cur.heroState == 0 )
		{
			popupInfoBoxIcon1.SetActive(true);
			popupInfoBoxIcon2.SetActive(false);

		}
		else
		{
			popupInfoBoxIcon1.SetActive(false);
			popupInfoBoxIcon2.SetActive(true);
		}
		
		
	}
	
	
	
	/// <summary>
	/// Builds the attack power breakdown. A flat sum of level, item and weapon power is scaled by
	/// the summed percentage bonuses, and each part is shown on its own line.
	/// </summary>
	public void refreshPopupInfoPower()
	{
		string totalTextStr = I18NManager.Get("TOTAL");
		string basicTextStr = I18NManager.Get("BASIC");
		string itemTextStr = I18NManager.Get("ITEM");
		string weaponTextStr = I18NManager.Get("WEAPON");
		string dragonStoneTextStr = I18NManager.Get("DRAGON_STONE");
		string revengeTextStr  = I18NManager.Get("REVENGE_POWER");
		string dragonTextStr  = I18NManager.Get("DRAGON_SHOP");
		string heroShopTextStr  = I18NManager.Get("HERO_SHOP");
		string magicBookTextStr  = I18NManager.Get("MAGICBOOK");
		string devilStoneStr  = I18NManager.Get("DEVILSTONE");
		
		// 레벨 
		int level = DataManager.cur.lv;
		
		// 무기 레벨
		int weaponLevel = DataManager.cur.lvWeapon;
		
		// 무기 증가치 
		double weaponAddDamage = Singleton<LevelManager>.instance.getWeaponAddDamage(weaponLevel);
		

		
		// 레벨 증가치 (+기본 힘 )
		double levelValue = Singleton<LevelManager>.instance.getPowerByLv(level);
		
		// 아이템 증가 수치
		double itemValue = Singleton<LevelManager>.instance.getItemAddPower();
		
		// Flat weapon power depends on lvWeapon. weaponAddDamage above is a percentage that joins
		// the multiplier instead.
		double weaponValue = Singleton<LevelManager>.instance.getWeaponPowerByLv(weaponLevel);
		

		
		// 정령석 증가 수치
		double stoneAll = DataManager.getStonePower(0) + DataManager.getStonePower(1) + DataManager.getStonePower(2);
		
		// 업적 정령석 증가 
		stoneAll += Singleton<LevelManager>.instance.getTitleAddDragonStone();

		// 악마석 정령석 증가량
		stoneAll += Singleton<LevelManager>.instance.getDevilStoneAddDragonStone();
		
		
		// 복수심 증가 수치
		double addRevengePower = (DataManager.cur.heroMax * LevelManager.REVENGE_POWER_ADD) + Singleton<LevelManager>.instance.getTitleAddRevengePower() + Singleton<LevelManager>.instance.getDevilStoneAddRevengePower();

		// 드래곤샵 증가 
		double dragonItemAddValue = Singleton<LevelManager>.instance.getDragonItemAddPower();
		
		// 히어로샵 증가 
		double heroItemAddValue = Singleton<LevelManager>.instance.getHeroItemAddPower();


		// 마법서
		double magicbookAdd = Singleton<LevelManager>.instance.getMagicBookAddPower();
		
		double itemAddValueRate = Singleton<LevelManager>.instance.getItemAddPowerRate();


		double virusAddValue = Singleton<LevelManager>.instance.getDevilStoneAddPower();
		
		
		// The base is flat. For example, level 100, item 20 and weapon 30 give 150.
		double mixDamage = levelValue + itemValue + weaponValue;
		
		// The percentage bonuses are applied only while stoneAll is above zero. Otherwise the
		// total stays at the flat sum.
		if( stoneAll > 0)
		{
			// With a base of 150 and bonuses summing to 40, the total is 150 + 150 × 40 / 100 =
			// 210.
			mixDamage = mixDamage + (mixDamage * (stoneAll + addRevengePower + dragonItemAddValue + heroItemAddValue + weaponAddDamage + itemAddValueRate + magicbookAdd + virusAddValue)/ 100);
		}
		
		
		
		// The total and flat rows go through getMoney. The percentage rows below use default
		// number formatting.
		textPopupInfoPowerDataTotal.text = totalTextStr + " : " + Singleton<MoneyManager>.instance.getMoney( mixDamage, MoneyManager.GameType.MoneyType_One);
		
		textPopupInfoPowerDataBasic.text = basicTextStr + " : " + Singleton<MoneyManager>.instance.getMoney( levelValue, MoneyManager.GameType.MoneyType_One);
		textPopupInfoPowerDataItem.text = itemTextStr + " : " + Singleton<MoneyManager>.instance.getMoney( itemValue, MoneyManager.GameType.MoneyType_One);
		
		textPopupInfoPowerDataWeapon.text = weaponTextStr + " : " + Singleton<MoneyManager>.instance.getMoney(weaponValue, MoneyManager.GameType.MoneyType_One);
		// The weapon and item percentage suffixes appear only when positive. The same rates are
		// also part of the multiplier above.
		if( weaponAddDamage > 0) textPopupInfoPowerDataWeapon.text += "(+"+ weaponAddDamage +"%)";


		if( itemAddValueRate > 0) textPopupInfoPowerDataItem.text += "(+"+ itemAddValueRate +"%)";
		
		// The stone row includes the title and devil stone additions made above, not just the
		// three stone slots.
		textPopupInfoPowerDataStone.text = dragonStoneTextStr + " : +" + (stoneAll) + "%";

		
		textPopupInfoPowerDataRevenge.text = revengeTextStr + " : +" + addRevengePower+ "%";
		textPopupInfoPowerDataDragonShop.text = dragonTextStr + " : +" + dragonItemAddValue + "%";
		textPopupInfoPowerDataHeroShop.text = heroShopTextStr + " : +" + heroItemAddValue + "%";
		textPopupInfoPowerDataMagicBook.text = magicBookTextStr + " : +" + magicbookAdd  + "%";
		textPopupInfoPowerDataDevilStone.text = devilStoneStr + " : +" + virusAddValue  + "%";
	}
		

	/// <summary>
	/// Builds the mana breakdown with the same pattern as the power breakdown, using the mana
	/// getters, a mana stone row and its own set of percentage bonuses.
	/// </summary>
	public void refreshPopupInfoMana()
	{
		string totalTextStr = I18NManager.Get("TOTAL");
		string basicTextStr = I18NManager.Get("BASIC");
		string itemTextStr = I18NManager.Get("ITEM");
		string weaponTextStr = I18NManager.Get("WEAPON");
		string dragonStoneTextStr = I18NManager.Get("DRAGON_STONE");
		string manaStoneTextStr = I18NManager.Get("MANA_STONE");
		string revengeTextStr  = I18NManager.Get("REVENGE_POWER");
		string dragonTextStr  = I18NManager.Get("DRAGON_SHOP");
		string heroShopTextStr  = I18NManager.Get("HERO_SHOP");
		string magicBookTextStr  = I18NManager.Get("MAGICBOOK");
		
		
		// 레벨 
		int level = DataManager.cur.lv;
		
		// 무기 레벨
		int weaponLevel = DataManager.cur.lvWeapon;
		

		// 레벨 증가치 (+기본 힘 )
		double levelValue = Singleton<LevelManager>.instance.getManaByLv(level);
		
		double weaponValue = Singleton<LevelManager>.instance.getWeaponManaByLv(weaponLevel);

		// 아이템 증가 수치
		double itemValue = Singleton<LevelManager>.instance.getItemAddMana();
		
		// 정령석 증가 수치
		double stoneAll = DataManager.getStoneMana(0) + DataManager.getStoneMana(1) + DataManager.getStoneMana(2);
		
		// 업적 정령석 증가 
		stoneAll += Singleton<LevelManager>.instance.getTitleAddDragonStone();

		
		// 악마석 정령석 증가량
		stoneAll += Singleton<LevelManager>.instance.getDevilStoneAddDragonStone();



		// The two mana stone values are only displayed, as a reduction; they are not part of
		// mixMana.
		double manaStoneAll = DataManager.getManaMana(0) + DataManager.getManaMana(1);

		double itemAddValueRate = Singleton<LevelManager>.instance.getItemAddManaRate();


		// 복수심 증가 수치
		double addRevengePower = (DataManager.cur.heroMax * LevelManager.REVENGE_POWER_ADD) + Singleton<LevelManager>.instance.getTitleAddRevengePower()+ Singleton<LevelManager>.instance.getDevilStoneAddRevengePower();

		// 드래곤샵 증가 
		double dragonItemAddValue = Singleton<LevelManager>.instance.getDragonItemAddMana();

		// 자신 상점 
		double heroItemAddValue = Singleton<LevelManager>.instance.getHeroItemAddMana();


		double magicbookValue = Singleton<LevelManager>.instance.getMagicBookAddMana();

		// The flat base is level mana plus item mana plus weapon mana.
		double mixMana = levelValue + itemValue + weaponValue;
		
		// 정령석 추가시 
		if( stoneAll > 0)
		{
			// The multiplier sums stone, revenge, dragon shop, hero shop, item rate and magic
			// book. A base of 200 with bonuses of 25 gives 250.
			mixMana = mixMana + (mixMana * (stoneAll  + addRevengePower + dragonItemAddValue + heroItemAddValue + itemAddValueRate + magicbookValue )/ 100);
		}
		
		

		
		textPopupInfoManaDataTotal.text = totalTextStr + " : " + Singleton<MoneyManager>.instance.getMoney( mixMana, MoneyManager.GameType.MoneyType_One);
		
		textPopupInfoManaDataBasic.text = basicTextStr + " : " + Singleton<MoneyManager>.instance.getMoney(levelValue, MoneyManager.GameType.MoneyType_One);
		textPopupInfoManaDataItem.text = itemTextStr + " : " + Singleton<MoneyManager>.instance.getMoney(itemValue, MoneyManager.GameType.MoneyType_One);

		textPopupInfoManaDataWeapon.text = weaponTextStr + " : " + Singleton<MoneyManager>.instance.getMoney(weaponValue, MoneyManager.GameType.MoneyType_One);
		
		textPopupInfoManaDataStone.text = dragonStoneTextStr + " : +" + (stoneAll) + "%";
		// This row is printed with a minus sign and the REDUCE_MANA label, unlike the plus-signed
		// rows.
		textPopupInfoManaDataManaStone.text = manaStoneTextStr + " : -" + (manaStoneAll)+ "% ("+I18NManager.Get("REDUCE_MANA")+ ")";
		
		textPopupInfoManaDataRevenge.text = revengeTextStr + " : +" + addRevengePower + "%";
		textPopupInfoManaDataDragonShop.text = dragonTextStr + " : +" + dragonItemAddValue + "%";
		textPopupInfoManaDataHeroShop.text = heroShopTextStr + " : +" + heroItemAddValue + "%";


		
		// The item rate suffix is appended after the base item text was set above, and only when
		// the rate is positive.
		if( itemAddValueRate > 0) textPopupInfoManaDataItem.text += "(+"+ itemAddValueRate +"%)";
		
		textPopupInfoManaDataMagicBook.text = magicBookTextStr + " : +" + magicbookValue + "%";
	}
	
	
	
	/// <summary>
	/// Builds the critical damage breakdown in percent. CRITICAL_START and the item value are
	/// multiplied by 100, so 1.5 shows as 150%.
	/// </summary>
	public void refreshPopupInfoCriticalDamage()
	{
		string totalTextStr = I18NManager.Get("TOTAL");
		string basicTextStr = I18NManager.Get("BASIC");
		string itemTextStr = I18NManager.Get("ITEM");
		string dragonStoneTextStr = I18NManager.Get("DRAGON_STONE");
		string revengeTextStr  = I18NManager.Get("REVENGE_POWER");
		string dragonTextStr  = I18NManager.Get("DRAGON_SHOP");
		string heroShopTextStr  = I18NManager.Get("HERO_SHOP");
		string devilStoneStr  = I18NManager.Get("DEVILSTONE");
		
		// 기본 
		double levelValue = Singleton<LevelManager>.instance.CRITICAL_START * 100;
		
		// 아이템 
		double itemValue = Singleton<LevelManager>.instance.getItemAddCriticalDamage() * 100;
		
		// 정령석 증가 수치
		double stoneAll = DataManager.getStoneCritical(0) + DataManager.getStoneCritical(1) + DataManager.getStoneCritical(2);
		
		// 업적 정령석 증가 
		stoneAll += Singleton<LevelManager>.instance.getTitleAddDragonStone();


		
		// 악마석 정령석 증가량
		stoneAll += Singleton<LevelManager>.instance.getDevilStoneAddDragonStone();

		// 복수심 증가 수치
		double addRevengePower = (DataManager.cur.heroMax * LevelManager.REVENGE_POWER_ADD) + Singleton<LevelManager>.instance.getTitleAddRevengePower()+ Singleton<LevelManager>.instance.getDevilStoneAddRevengePower();
		
		// 드래곤샵 증가 
		double dragonItemAddValue = Singleton<LevelManager>.instance.getDragonItemAddCriticalDamage() ;
		
		// 히어로샵 증가 
		double heroItemAddValue = Singleton<LevelManager>.instance.getHeroItemAddCriticalDamage();
		
		double virusAddValue = Singleton<LevelManager>.instance.getDevilStoneAddCriticalDamage() ;

		// The base is the start value plus the item value, both already in percent.
		double mixDamage = levelValue + itemValue;
		
		// 정령석 추가시 
		if( stoneAll > 0)
		{
			// The multiplier sums stone, revenge, dragon shop and devil stone values, and applies
			// only while stoneAll is above zero.
			mixDamage = mixDamage + (mixDamage * (stoneAll + addRevengePower+ dragonItemAddValue + virusAddValue) / 100 );
		}
		
		
		
		textPopupInfoCriticalDataTotal.text = totalTextStr + " : " + Singleton<MoneyManager>.instance.getMoney( mixDamage, MoneyManager.GameType.MoneyType_One) + "%";
		
		// The basic and item rows use default double formatting. The total and stone rows go
		// through getMoney.
		textPopupInfoCriticalDataBasic.text = basicTextStr + " : " + levelValue + "%";
		textPopupInfoCriticalDataItem.text = itemTextStr + " : " + itemValue + "%";
		textPopupInfoCriticalDataStone.text = dragonStoneTextStr + " : +" + Singleton<MoneyManager>.instance.getMoney(stoneAll, MoneyManager.GameType.MoneyType_One) + "%" ;
		
		textPopupInfoCriticalDataRevenge.text = revengeTextStr + " : +" + addRevengePower + "%";
		textPopupInfoCriticalDataDragonShop.text = dragonTextStr + " : +" + dragonItemAddValue + "%";
		
		textPopupInfoCriticalDataHeroShop.text = heroShopTextStr + " : +" + heroItemAddValue + "%";
		
		textPopupInfoCriticalDataDevilStone.text = devilStoneStr + " : +" + virusAddValue + "%";
	}
	
	
	/// <summary>
	/// Builds the critical rate breakdown as a plain sum, with no multiplier.
	/// </summary>
	public void refreshPopupInfoCriticalRate()
	{
		string totalTextStr = I18NManager.Get("TOTAL");
		string basicTextStr = I18NManager.Get("BASIC");
		string itemTextStr = I18NManager.Get("ITEM");
		string dragonTextStr  = I18NManager.Get("DRAGON_SHOP");
		string heroShopTextStr  = I18NManager.Get("HERO_SHOP");
		string devilStoneStr  = I18NManager.Get("DEVILSTONE");
		
		// 기본 
		double levelValue = LevelManager.CRITICAL_BASIC_RATE / 10d;
		
		double itemValue = Singleton<LevelManager>.instance.getItemAddCriticalRate();
		
		double dragonItemAddValue = Singleton<LevelManager>.instance.getDragonItemAddCriticalRate() ;

		double heroItemAddValue = Singleton<LevelManager>.instance.getHeroItemAddCriticalRate() ;
		
		// 악마석
		double virusItemAddValue = Singleton<LevelManager>.instance.getDevilStoneAddCriticalRate() ;
		
		// The basic rate is CRITICAL_BASIC_RATE divided by 10, so 50 would give 5. Item, dragon
		// shop, hero shop and devil stone rates are added to it.
		double totalRate =  levelValue + itemValue + dragonItemAddValue + heroItemAddValue + virusItemAddValue;
		
		
		// The basic rate is printed as a whole number with "##0". The other rows go through
		// getMoney.
		textPopupInfoCriticalRateDataBasic.text = basicTextStr + " : " + levelValue.ToString("##0") + "%";
		textPopupInfoCriticalRateDataTotal.text = totalTextStr + " : " + Singleton<MoneyManager>.instance.getMoney( totalRate, MoneyManager.GameType.MoneyType_One) + "%";
		textPopupInfoCriticalRateDataItem.text = itemTextStr + " : " + Singleton<MoneyManager>.instance.getMoney(itemValue, MoneyManager.GameType.MoneyType_One) + "%";
		
		textPopupInfoCriticalRateDataDragonShop.text = dragonTextStr + " : " + Singleton<MoneyManager>.instance.getMoney(dragonItemAddValue, MoneyManager.GameType.MoneyType_One) + "%";
		
		textPopupInfoCriticalRateDataHeroShop.text = heroShopTextStr + " : " + Singleton<MoneyManager>.instance.getMoney(heroItemAddValue, MoneyManager.GameType.MoneyType_One) + "%";
		
		textPopupInfoCriticalRateDataDevilStone.text = devilStoneStr + " : " + Singleton<MoneyManager>.instance.getMoney(virusItemAddValue, MoneyManager.GameType.MoneyType_One) + "%";
	}
	
	
	/// <summary>
	/// Gold gain in percent: a base of 100 with every bonus added linearly.
	/// </summary>
	public void refreshPopupInfoGetGold()
	{
		string totalTextStr = I18NManager.Get("TOTAL");
		string basicTextStr = I18NManager.Get("BASIC");
		string itemTextStr = I18NManager.Get("ITEM");
		string dragonTextStr  = I18NManager.Get("DRAGON_SHOP");
		string magicBookTextStr  = I18NManager.Get("MAGICBOOK");
		string achievementTextStr = I18NManager.Get("NICKNAME");
		string devilShopStr  = I18NManager.Get("DEVILSHOP");
		string devilStoneStr  = I18NManager.Get("DEVILSTONE");
		
		// 드래곤샵 증가 
		double dragonItemAddValue = Singleton<LevelManager>.instance.getDragonItemAddGetGold();
		
		// 아이템 
		double itemValue = Singleton<LevelManager>.instance.getItemAddGetGold() * 100;
		
		// 마법서 
		double magicbookValue = Singleton<LevelManager>.instance.getMagicBookAddGold();

		// 업적 
		double titleValue = Singleton<LevelManager>.instance.getTitleAddGetGold();
		

		// 악마석 
		double devilValue = Singleton<LevelManager>.instance.getDevilStoneAddGold();
		
		// 악마샵이 적용 
		double devilShopAddRate = Singleton<LevelManager>.instance.getDevilShopAddCoinRate();
		
		double basicRate = 100;
		
		// Only the item value is scaled by 100; the rest are added as returned. An item value of
		// 0.2 with no other bonus gives 120%.
		double totalRate = basicRate + itemValue + dragonItemAddValue + magicbookValue + titleValue + devilShopAddRate + devilValue;
		
		textPopupInfoGoldDataTotal.text = totalTextStr + " : " + totalRate + "%";
		
		textPopupInfoGoldDataBasic.text = basicTextStr + " : " + basicRate + "%";
		textPopupInfoGoldDataItem.text = itemTextStr + " : " + itemValue + "%";
		textPopupInfoGoldDataDragonShop.text = dragonTextStr + " : " + dragonItemAddValue + "%";
		textPopupInfoGoldDataMagicBook.text = magicBookTextStr + " : " + magicbookValue + "%";
		textPopupInfoGoldDataTitle.text = achievementTextStr + " : " + titleValue + "%";
		
		textPopupInfoGoldDataDevilShop.text = devilShopStr + " : " + devilShopAddRate + "%";

		// 악마석이 적용치 
		textPopupInfoGoldDataDevilStone.text = devilStoneStr + " : " + devilValue + "%";
	}
	
	/// <summary>
	/// Ruby bonuses are shown as counts with the COUNT label, not as percentages.
	/// </summary>
	public void refreshPopupInfoGetRuby()
	{
		string totalTextStr = I18NManager.Get("TOTAL");
		string basicTextStr = I18NManager.Get("BASIC");
		string itemTextStr = I18NManager.Get("ITEM");
		string dragonTextStr  = I18NManager.Get("DRAGON_SHOP");
		string devilShopStr  = I18NManager.Get("DEVILSHOP");
		string devilStoneStr  = I18NManager.Get("DEVILSTONE");
		
		// 드래곤샵 증가 
		double dragonItemAddValue = Singleton<LevelManager>.instance.getDragonItemAddGetRuby();
		
		// 아이템 
		double itemValue = Singleton<LevelManager>.instance.getItemAddGetRuby();
		
		double basicRate = 0;
		
		// The total is a base of 0 plus the item and dragon shop counts. The devil shop and devil
		// stone rows call LevelManager directly below.
		textPopupInfoRubyDataTotal.text = totalTextStr + " : " + (basicRate + itemValue + dragonItemAddValue) + I18NManager.Get( "COUNT");
		
		textPopupInfoRubyDataBasic.text = basicTextStr + " : " + basicRate + I18NManager.Get( "COUNT");
		textPopupInfoRubyDataItem.text = itemTextStr + " : " + itemValue + I18NManager.Get( "COUNT");
		textPopupInfoRubyDataDragonShop.text = dragonTextStr + " : " + dragonItemAddValue + I18NManager.Get( "COUNT");
		textPopupInfoRubyDataDevilShop.text = devilShopStr + " : " + Singleton<LevelManager>.instance.getDevilShopAddRuby() + I18NManager.Get( "COUNT");
		
		textPopupInfoRubyDataDevilStone.text = devilStoneStr + " : " + Singleton<LevelManager>.instance.getDevilStoneAddRuby() + I18NManager.Get( "COUNT");
		
	}

	
	/// <summary>
	/// Magic defense starts at 100% and adds the item value times 100, so 0.1 gives 110%.
	/// </summary>
	public void refreshPopupInfoDefense()
	{
		string totalTextStr = I18NManager.Get("TOTAL");
		string basicTextStr = I18NManager.Get("BASIC");
		string itemTextStr = I18NManager.Get("ITEM");
		
		double basicRate = 100;
		
		// 아이템 
		double itemValue = Singleton<LevelManager>.instance.getItemAddMagicDefense() * 100;

		double totalRate = basicRate + itemValue;

		textPopupInfoMagicDefenseDataTotal.text = totalTextStr + " : " + totalRate + "%";
		
		textPopupInfoMagicDefenseDataBasic.text = basicTextStr + " : " + basicRate + "%";
		textPopupInfoMagicDefenseDataItem.text = itemTextStr + " : " + itemValue + "%";
	}

	
	
	public void refreshCoin()
	{
		// Coin uses MoneyType_Three formatting and ruby uses MoneyType_One, so the two counters
		// can read differently for the same number.
		string coin = Singleton<MoneyManager>.instance.getMoney( DataManager.cur.coin, MoneyManager.GameType.MoneyType_Three );
		string ruby = Singleton<MoneyManager>.instance.getMoney( DataManager.cur.ruby, MoneyManager.GameType.MoneyType_One );
		
		
		textCoin.text = coin;
		textRuby.text = ruby;
		
		
		int bossCnt = DataManager.cur.bossMax;
		
		// bossMax is clamped for display so the counter never goes above
		// DEF_BOSS_SIZE/DEF_BOSS_SIZE.
		if( bossCnt > GameDef.DEF_BOSS_SIZE )
		{
			bossCnt = GameDef.DEF_BOSS_SIZE;
		}
		
		textDragon.text = bossCnt + "/" 	+ GameDef.DEF_BOSS_SIZE;
	}
	
	
	
	
	/// <summary>
	/// Rebuilds the skill popup for popoupSkillIndex: the highlight, the darkened unowned skills,
	/// the name, the description with mana and damage, and either the next-level upgrade view or
	/// the ruby open price.
	/// </summary>
	public void refreshPopupSkill()
	{
		string gold = " " + I18NManager.Get("GOLD");
		string ruby = " " + I18NManager.Get("RUBY");
		
		for( int i = 0; i < selectSkill.Length; i++)
		{
			GameObject img = selectSkill[i];
			
			if( popoupSkillIndex == i)
			{
				img.SetActive(true);
			}
			else
			{
				img.SetActive(false);
			}
		}

		// 어둡게하는 이미지
		for (int idx = 0; idx < selectSkill.Length; idx ++)
		{
			// A skill stays darkened while its level is zero or below.
			int skillLevel = Singleton<DataManager>.instance.getSkillLv(idx);

			GameObject darkimg = darkSkill[idx];
			
			if( skillLevel > 0)
			{
				darkimg.SetActive(false);
			}
			else
			{
				darkimg.SetActive(true);
			}
		}

		
		// The hero shop and devil stone level bonuses appear only as a "(+n)" suffix. The stats
		// below use the raw getSkillLv level.
		double heroItemLevelUp = Singleton<LevelManager>.instance.getHeroItemAddSkillLevelUp();
		
		// 저주  
		double virusLevelUp = Singleton<LevelManager>.instance.getDevilStoneAddSkill();
		
		// The logged value is the devil stone skill bonus.
		DebugManager.Log(" devilStoneLevelUp : " + virusLevelUp);
		
		// 레벨 
		int level = Singleton<DataManager>.instance.getSkillLv(popoupSkillIndex);
		
		// 아이템 
		double itemAddDamage = Singleton<LevelManager>.instance.getHeroItemAddSkillDamage();
		
		// 아이템 
		double itemAddNeedMana = Singleton<LevelManager>.instance.getHeroItemAddSkillNeedMana();
		
		
		// 현재 데미지 비율
		double currPower = Singleton<LevelManager>.instance.getSkillPower(popoupSkillIndex, level);
		
		// Mana cost at the current level, shown in the description with MoneyType_One formatting.
		double needMP = Singleton<LevelManager>.instance.getMPBySkill(popoupSkillIndex, level);

		
		
		
		// 설명
		string desc = I18NManager.GetLocalI18N("SKILL_DESC_" + (popoupSkillIndex +1) );
		desc += "\n";
		

		desc += Util.GetColorText(I18NManager.GetLocalI18N("NEED_MANA") + Singleton<MoneyManager>.instance.getMoney(needMP, MoneyManager.GameType.MoneyType_One ), GameDef.DEF_MANA_COLOR);
		
		// Bonus percentages in the description appear only for an owned skill, level above zero.
		if( itemAddNeedMana > 0 && level > 0)
		{
			desc += Util.GetColorText(" (-" + itemAddNeedMana + "%)", GameDef.DEF_MANA_COLOR);
		}
		desc += "\n";
		// getSkillPower is multiplied by 100 before the "%" sign, so 1.25 shows as 125%.
		desc += Util.GetColorText(I18NManager.GetLocalI18N("DAMAGE") + Singleton<MoneyManager>.instance.getMoney(currPower*100, MoneyManager.GameType.MoneyType_One ) + "%", GameDef.DEF_DAMAGE_COLOR);
		
		
		if( itemAddDamage > 0 && level > 0)
		{
			desc += Util.GetColorText(" (+" + itemAddDamage + "%)", GameDef.DEF_DAMAGE_COLOR);
		}
		
		
		// 이름
		textPopupSkillName.text = " Lv." + level.ToString() + " "  + I18NManager.GetLocalI18N("SKILL_NAME_" + (popoupSkillIndex +1 ));
		// Either positive bonus adds a suffix with the sum of both. For example, hero 2 and devil
		// 1 give "(+3)". The name, like the rest of this method, is built from the localized key
		// for popoupSkillIndex + 1.
		if(  heroItemLevelUp > 0 && level > 0)
		{
			textPopupSkillName.text += " (+" + (heroItemLevelUp + virusLevelUp) + ")";
		}
		else if(  virusLevelUp > 0 && level > 0)
		{
			textPopupSkillName.text += " (+" + (heroItemLevelUp + virusLevelUp) + ")";
		}
		textPopupSkillDesc.text = desc;

		
		// The init button is shown only at level 2 and above.
		if( level > 1)
		{
			popupSkillButtonInit.SetActive(true);
		}
		else
		{
			popupSkillButtonInit.SetActive(false);
		}
		
		// 다음 레벨 보여줌 
		if( level > 0)
		{
			popupSkillGroupUpgrade.SetActive(true);
			popupSkillGroupBuy.SetActive(false);
			
			// Next-level damage and mana use level + 1 with the same getters as the current values
			// above.
			double nextPower = Singleton<LevelManager>.instance.getSkillPower(popoupSkillIndex, level + 1);
			
			double nextNeedMP = Singleton<LevelManager>.instance.getMPBySkill(popoupSkillIndex, level + 1);

			// The upgrade price is looked up with the current level and paid in gold, formatted
			// with MoneyType_Three like the coin counter.
			double price = Singleton<LevelManager>.instance.getSkillUpgradePrice(popoupSkillIndex, level);

			string priceStr = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(price, MoneyManager.GameType.MoneyType_Three ) + gold,GameDef.DEF_COIN_COLOR );

			
			textPopupSkillNextLv.text = "Lv." + (level + 1).ToString();

			// The level bonus suffix matches the one on the name. Its level > 0 check always holds
			// inside this branch.
			if(  heroItemLevelUp > 0 && level > 0)
			{
				textPopupSkillNextLv.text += " (+" + (heroItemLevelUp + virusLevelUp) + ")";
			}
			else if(  virusLevelUp > 0 && level > 0)
			{
				textPopupSkillNextLv.text += " (+" + (heroItemLevelUp + virusLevelUp) + ")";
			}

			textPopupSkillNextDamage.text = I18NManager.GetLocalI18N("DAMAGE") + Singleton<MoneyManager>.instance.getMoney(nextPower * 100, MoneyManager.GameType.MoneyType_One ) + "%";
			textPopupSkillNextNeedMana.text = I18NManager.GetLocalI18N("NEED_MANA") + Singleton<MoneyManager>.instance.getMoney(nextNeedMP, MoneyManager.GameType.MoneyType_One );
			textPopupSkillNextPrice.text = I18NManager.GetLocalI18N("UPGRADE_PRICE" ) + "\n" + priceStr;
			
			// 공격력 업
			if( itemAddDamage > 0)
			{
				textPopupSkillNextDamage.text += " (+" + itemAddDamage + "%)";
			}
			// 마나 소모율
			if( itemAddNeedMana > 0)
			{
				textPopupSkillNextNeedMana.text += " (-" + itemAddNeedMana + "%)";
			}
			
		}
		// 현재 오픈만 됐을때
		else
		{
			popupSkillGroupBuy.SetActive(true);
			popupSkillGroupUpgrade.SetActive(false);
			
			// An unowned skill shows its ruby open price, concatenated without getMoney
			// formatting.
			string openPriceStr = Util.GetColorText(Singleton<LevelManager>.instance.getSkillOpenPrice(popoupSkillIndex) + ruby,GameDef.DEF_RUBY_COLOR );
			
			textPopupSkillOPenPrice.text = I18NManager.GetLocalI18N("PRICE" ) + openPriceStr;
		}
		
	}
}
