/*
 * Builds and refreshes the menu popups for the weapon, soul stones, weapon and mana stones,
 * open-power requirements, titles and devil stones, and handles buying a soul and upgrading the
 * weapon. Player state is read from DataManager, through its static slot getters and the
 * DataManager.cur record. Costs, caps and bonuses come from LevelManager, and MoneyManager formats
 * large numbers. Labels come from I18NManager. The two actions that change state, setBuySoul and
 * onClickPopupWeaponUpgrade, write to DataManager and save before they redraw, so the redraws show
 * the saved values. The devil stone tab methods switch visible groups and then refresh the
 * selected tab's contents.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class sceneMenu : SceneSingleton<sceneMenu>
{

    /// <summary>
    /// Fills soul slot index with a new random soul: it rolls a grade, picks a type band from that
    /// grade, rolls three values from the grade's range, charges arena points, saves and redraws
    /// the soul popup and currency display.
    /// </summary>
    public void setBuySoul(int index)
    {
        // The grade comes from LevelManager, using the player's soul nickname level, the arena
        // soul maximum and a fixed rate of 1.45. That grade then chooses both the type band below
        // and the SOUL_MIN/SOUL_MAX row used for the rolled values.
        int soulNickLv = Singleton<LevelManager>.instance.getSoulNickName();
        int soulMax = GameDef.DEF_ARENA_SOUL_MAX;
        int grade = LevelManager.getStoneTypeByAddRate(soulNickLv, soulMax, 1.450f);
        int type = 0;
        // Grade bands are half-open: 1-2, 3-9, 10-14 and 15-17 each draw from their own pair of
        // soul types, and any other grade, such as 18 and above, falls to the last branch. For
        // example, grade 12 draws between BlindStatue and CrystalStatue.
        if (grade >= 1 && grade < 3)
        {
            type = (int)GameManager.range((int)GameDef.SoulType.SoulType_Haelshin, (int)GameDef.SoulType.SoulType_RockClock);
        }
        else if (grade >= 3 && grade < 10)
        {
            type = (int)GameManager.range((int)GameDef.SoulType.SoulType_GripGrooke, (int)GameDef.SoulType.SoulType_CatBastet);
        }
        else if (grade >= 10 && grade < 15)
        {
            type = (int)GameManager.range((int)GameDef.SoulType.SoulType_BlindStatue, (int)GameDef.SoulType.SoulType_CrystalStatue);
        }
        else if (grade >= 15 && grade < 18)
        {
            type = (int)GameManager.range((int)GameDef.SoulType.SoulType_Mantte, (int)GameDef.SoulType.SoulType_MedousPurple);
        }
        else
        {
            type = (int)GameManager.range((int)GameDef.SoulType.SoulType_Centaurus, (int)GameDef.SoulType.SoulType_Phenix);
        }
        DataManager.setSoulType(index, type);
        DataManager.setSoulGrade(index, grade);
        // The price is taken from arena points after the slot's type and grade are written. The
        // save further down stores the charge together with the new soul.
        DataManager.cur.arenaPoint -= LevelManager.SOUL_GET_PRICE;

        // Grades are 1-based, so grade - 1 selects the table row; grade 3 reads SOUL_MIN[2] and
        // SOUL_MAX[2]. Coin, ruby and lv each come from a separate roll over that same range, so
        // the three values usually differ.
        float coin = GameManager.range((int)Singleton<LevelManager>.instance.SOUL_MIN[(grade - 1)], (int)Singleton<LevelManager>.instance.SOUL_MAX[(grade - 1)]);
        float ruby = GameManager.range((int)Singleton<LevelManager>.instance.SOUL_MIN[(grade - 1)], (int)Singleton<LevelManager>.instance.SOUL_MAX[(grade - 1)]);
        float lv = GameManager.range((int)Singleton<LevelManager>.instance.SOUL_MIN[(grade - 1)], (int)Singleton<LevelManager>.instance.SOUL_MAX[(grade - 1)]);
        DataManager.setSoulCoin(index, coin);
        DataManager.setSoulRuby(index, ruby);
        DataManager.setSoulLv(index, lv);
        // Saving before the refresh calls means the popup and currency display read the stored
        // values.
        DataManager.saveData(true);
        refreshPopupSoulStone();
        refreshCoin();
    }

    /// <summary>
    /// Raises the weapon one level. The player needs gold and rubies of at least the cost, and
    /// both are spent together.
    /// </summary>
    public void onClickPopupWeaponUpgrade()
    {
        SoundManager.playSFX("click");

        double nowCoin = DataManager.cur.coin;
        double nowRuby = DataManager.cur.ruby;

        int nowLv = DataManager.cur.lvWeapon;
        // Levels run from 0 to DEF_WEAPON_SIZE - 1. At the top level, a "not open yet" message is
        // shown and nothing is charged.
        if (nowLv >= GameDef.DEF_WEAPON_SIZE - 1)
        {
            string str = I18NManager.GetLocalI18N("NOT_OPEN_YET");
            SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str);
            return;
        }

        // Both costs are looked up for the current level, before the increment below, so the price
        // shown in refreshPopupWeapon is the price actually charged.
        double needCoin = Singleton<LevelManager>.instance.getWeaponUpgradeNeedCoinByLv(nowLv);
        double needRuby = Singleton<LevelManager>.instance.getWeaponUpgradeNeedRubyByLv(nowLv);

        // A balance equal to the cost is enough. For example, 100 gold against a cost of 100 is
        // accepted.
        if (nowCoin < needCoin)
        {
            string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_COIN");
            SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str);
            return;
        }

        // The rubies are checked only after the gold check passes, so a player short of both sees
        // only the gold message.
        if (nowRuby < needRuby)
        {
            string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_RUBY");
            SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str);
            return;
        }

        // Level, gold and rubies change together and are saved at once; the popup is redrawn
        // afterwards so it shows the new level and the price for the next step.
        DataManager.cur.lvWeapon++;
        DataManager.cur.coin -= needCoin;
        DataManager.cur.ruby -= needRuby;
        DataManager.saveData(true);

        refreshCoin();
        refreshPopupWeapon();
    }

    /// <summary>
    /// Draws the weapon popup as a current-versus-next comparison. The left side uses the stored
    /// level, and the right side uses the level plus one, for power, mana, added damage, staff
    /// sprite and grade name.
    /// </summary>
    public void refreshPopupWeapon()
    {
        // The currency words begin with a space so they sit apart from the formatted amount; the
        // price reads as "<gold> GOLD, <ruby> RUBY", each part in its own color.
        string strCoin = " " + I18NManager.Get("GOLD");
        string strRuby = " " + I18NManager.Get("RUBY");

        int nowWeaponLv = DataManager.cur.lvWeapon;
        double nowPower = Singleton<LevelManager>.instance.getWeaponPowerByLv(nowWeaponLv);
        double nextPower = Singleton<LevelManager>.instance.getWeaponPowerByLv(nowWeaponLv + 1);
        double nowMana = Singleton<LevelManager>.instance.getWeaponManaByLv(nowWeaponLv);
        double nextMana = Singleton<LevelManager>.instance.getWeaponManaByLv(nowWeaponLv + 1);

        double upgradeNeedCoin = Singleton<LevelManager>.instance.getWeaponUpgradeNeedCoinByLv(nowWeaponLv);
        double upgradeNeedRuby = Singleton<LevelManager>.instance.getWeaponUpgradeNeedRubyByLv(nowWeaponLv);
        // Gold goes through MoneyType_Three and rubies through MoneyType_One, so the two amounts
        // may be shortened or formatted differently.
        string needCoinStr = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(upgradeNeedCoin, MoneyManager.GameType.MoneyType_Three) + strCoin, GameDef.DEF_COIN_COLOR);
        string needRubyStr = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(upgradeNeedRuby, MoneyManager.GameType.MoneyType_One) + strRuby, GameDef.DEF_RUBY_COLOR);
        textPopupWeaponPrice.text = needCoinStr + ", " + needRubyStr;

        textPopupWeaponPower1.text = I18NManager.Get("MAGIC_POWER") + " : " + Singleton<MoneyManager>.instance.getMoney(nowPower, MoneyManager.GameType.MoneyType_One);
        textPopupWeaponPower2.text = I18NManager.Get("MAGIC_POWER") + " : " + Singleton<MoneyManager>.instance.getMoney(nextPower, MoneyManager.GameType.MoneyType_One);
        // Each side is built as three lines (power, mana, added damage), so both text boxes line
        // up row by row.
        textPopupWeaponPower1.text += "\n";
        textPopupWeaponPower2.text += "\n";
        textPopupWeaponPower1.text += I18NManager.Get("MANA") + " : " + Singleton<MoneyManager>.instance.getMoney(nowMana, MoneyManager.GameType.MoneyType_One);
        textPopupWeaponPower2.text += I18NManager.Get("MANA") + " : " + Singleton<MoneyManager>.instance.getMoney(nextMana, MoneyManager.GameType.MoneyType_One);
        textPopupWeaponPower1.text += "\n";
        textPopupWeaponPower2.text += "\n";

        double power = Singleton<LevelManager>.instance.getWeaponAddDamage(nowWeaponLv);
        double powerNext = Singleton<LevelManager>.instance.getWeaponAddDamage(nowWeaponLv + 1);
        // Added damage is printed raw with a percent sign and does not go through MoneyManager
        // formatting.
        textPopupWeaponPower1.text += I18NManager.Get("ADD_DAMAGE") + " : " + power + "%";
        textPopupWeaponPower2.text += I18NManager.Get("ADD_DAMAGE") + " : " + powerNext + "%";
        imgPopupWeapon1.sprite = Singleton<ResourceManager>.instance.getStaff(nowWeaponLv);
        imgPopupWeapon2.sprite = Singleton<ResourceManager>.instance.getStaff(nowWeaponLv + 1);

        // The stored level is 0-based, while the display is 1-based: a stored level of 0 shows
        // grade 1 on the left and grade 2 on the right.
        textPopupWeaponName1.text = (nowWeaponLv + 1).ToString() + string.Empty + I18NManager.Get("GRADE");
        textPopupWeaponName2.text = (nowWeaponLv + 2).ToString() + string.Empty + I18NManager.Get("GRADE");

        refreshPopupManaStoneInfo();
    }

    /// <summary>
    /// Shows the five requirements for opening the special power, each as a "have / need" pair. The
    /// hero state chooses the title and the requirement table: 0 uses the first skill table and 1
    /// the second.
    /// </summary>
    public void refreshPopupPowerOpen()
    {
        // For any other hero state, the title keeps its previous text and every need value stays
        // 0.
        if (DataManager.cur.heroState == 0)
        {
            textPopupOpenPowerInfoTitle.text = I18NManager.Get("OPEN_SPECIAL1");
        }
        else if (DataManager.cur.heroState == 1)
        {
            textPopupOpenPowerInfoTitle.text = I18NManager.Get("OPEN_SPECIAL2");
        }

        textPopupOpenPowerInfoArange[0].text = I18NManager.Get("OPEN_INFO_DESC1");
        textPopupOpenPowerInfoArange[1].text = I18NManager.Get("OPEN_INFO_DESC2");
        textPopupOpenPowerInfoArange[2].text = I18NManager.Get("ACHIEVEMENT_8");
        textPopupOpenPowerInfoArange[3].text = I18NManager.Get("LEARDERBOARD3");
        textPopupOpenPowerInfoArange[4].text = I18NManager.Get("ACHIEVEMENT_6");

        // The row order must match the labels above: devil stones, devil power opens, arena wins,
        // boss max, total power (achievement data 5).
        for (int i = 0; i < textPopupOpenPowerInfoArange.Length; i++)
        {
            double nowValue = 0;
            double needValue = 0;
            // Rows past index 4 keep nowValue at 0, because only indices 0 to 4 have a source
            // here.
            if (i == 0)
            {
                if (DataManager.cur.heroState == 0)
                {
                    nowValue = LevelManager.getDevilStoneTypeCnt(GameDef.DevilStoneType.DevilStoneType_OpenPower1);
                }
                else if (DataManager.cur.heroState == 1)
                {
                    nowValue = LevelManager.getDevilStoneTypeCnt(GameDef.DevilStoneType.DevilStoneType_OpenPower2);
                }
            }
            else if (i == 1)
            {
                nowValue = DataManager.cur.devilPowerOpenCnt;
            }
            else if (i == 2)
            {
                nowValue = DataManager.cur.winCntArena;
            }
            else if (i == 3)
            {
                nowValue = DataManager.cur.bossMax;
            }
            else if (i == 4)
            {
                nowValue = Singleton<DataManager>.instance.getAchievemnetData(5);
            }

            if (DataManager.cur.heroState == 0)
            {
                needValue = LevelManager.getOpenPowerSkill1Data(i);
            }
            else if (DataManager.cur.heroState == 1)
            {
                needValue = LevelManager.getOpenPowerSkill2Data(i);
            }

            // Rows 1 and 2, the power-open count and the arena win count, are shown as plain
            // numbers. The other rows go through MoneyType_One formatting, since they can hold
            // large values.
            if (i == 1 || i == 2)
            {
                textPopupOpenPowerInfoName[i].text = nowValue + " / " + needValue;
            }
            else
            {
                textPopupOpenPowerInfoName[i].text = Singleton<MoneyManager>.instance.getMoney(nowValue, MoneyManager.GameType.MoneyType_One) +
                    " / " + Singleton<MoneyManager>.instance.getMoney(needValue, MoneyManager.GameType.MoneyType_One);
            }
        }
    }

    /// <summary>
    /// Draws the three weapon stone slots, the ruby price for a new stone, and the grade range a
    /// new stone can roll.
    /// </summary>
    public void refreshPopupWeaponStone()
    {
        string strRuby = " " + I18NManager.Get("RUBY");
        // The stone price is shown as a plain number in rubies, without MoneyManager formatting.
        string priceStr = LevelManager.STONE_GET_PRICE.ToString();

        string needRubyStr = Util.GetColorText(priceStr + strRuby, GameDef.DEF_RUBY_COLOR);

        textPopupWeaponStonePrice.text = needRubyStr;

        int type1 = DataManager.getStoneType(0);
        int type2 = DataManager.getStoneType(1);
        int type3 = DataManager.getStoneType(2);

        int grade1 = DataManager.getStoneGrade(0);
        int grade2 = DataManager.getStoneGrade(1);
        int grade3 = DataManager.getStoneGrade(2);

        float stonePower1 = DataManager.getStonePower(0);
        float stonePower2 = DataManager.getStonePower(1);
        float stonePower3 = DataManager.getStonePower(2);
        float stoneMana1 = DataManager.getStoneMana(0);
        float stoneMana2 = DataManager.getStoneMana(1);
        float stoneMana3 = DataManager.getStoneMana(2);
        float stoneCritical1 = DataManager.getStoneCritical(0);
        float stoneCritical2 = DataManager.getStoneCritical(1);
        float stoneCritical3 = DataManager.getStoneCritical(2);

        // All six labels are cleared first, so a slot whose type is 0 or less stays blank instead
        // of keeping text from an earlier refresh.
        textPopupWeaponStone1.text = string.Empty;
        textPopupWeaponStone2.text = string.Empty;
        textPopupWeaponStone3.text = string.Empty;
        textPopupWeaponStone1Grade.text = string.Empty;
        textPopupWeaponStone2Grade.text = string.Empty;
        textPopupWeaponStone3Grade.text = string.Empty;

        // A stone type above 0 marks a filled slot; its power, mana and critical values are listed
        // as percentages on three lines.
        if (type1 > 0)
        {
            textPopupWeaponStone1.text += I18NManager.Get("MAGIC_POWER") + " : " + stonePower1 + "%";
            textPopupWeaponStone1.text += "\n";
            textPopupWeaponStone1.text += I18NManager.Get("MANA") + " : " + stoneMana1 + "%";
            textPopupWeaponStone1.text += "\n";
            textPopupWeaponStone1.text += I18NManager.Get("CRITICAL") + " : " + stoneCritical1 + "%";

            // A filled slot with a grade of 0 or less shows "?" in place of the grade number.
            if (grade1 <= 0)
            {
                textPopupWeaponStone1Grade.text = "?" + I18NManager.Get("GRADE");
            }
            else
            {
                textPopupWeaponStone1Grade.text = grade1.ToString() + I18NManager.Get("GRADE");
            }
        }
        if (type2 > 0)
        {
            textPopupWeaponStone2.text += I18NManager.Get("MAGIC_POWER") + " : " + stonePower2 + "%";
            textPopupWeaponStone2.text += "\n";
            textPopupWeaponStone2.text += I18NManager.Get("MANA") + " : " + stoneMana2 + "%";
            textPopupWeaponStone2.text += "\n";
            textPopupWeaponStone2.text += I18NManager.Get("CRITICAL") + " : " + stoneCritical2 + "%";

            if (grade2 <= 0)
            {
                textPopupWeaponStone2Grade.text = "?" + I18NManager.Get("GRADE");
            }
            else
            {
                textPopupWeaponStone2Grade.text = grade2.ToString() + I18NManager.Get("GRADE");
            }
        }
        if (type3 > 0)
        {
            textPopupWeaponStone3.text += I18NManager.Get("MAGIC_POWER") + " : " + stonePower3 + "%";
            textPopupWeaponStone3.text += "\n";
            textPopupWeaponStone3.text += I18NManager.Get("MANA") + " : " + stoneMana3 + "%";
            textPopupWeaponStone3.text += "\n";
            textPopupWeaponStone3.text += I18NManager.Get("CRITICAL") + " : " + stoneCritical3 + "%";

            if (grade3 <= 0)
            {
                textPopupWeaponStone3Grade.text = "?" + I18NManager.Get("GRADE");
            }
            else
            {
                textPopupWeaponStone3Grade.text = grade3.ToString() + I18NManager.Get("GRADE");
            }
        }
        imgPopupWeaponStone1.sprite = Singleton<ResourceManager>.instance.getStone(0);
        imgPopupWeaponStone2.sprite = Singleton<ResourceManager>.instance.getStone(1);
        imgPopupWeaponStone3.sprite = Singleton<ResourceManager>.instance.getStone(2);

        // The grade range starts from the highest boss reached, raised to at least 1, and it is
        // lifted to the boss nickname level if that is higher.
        int bossMax = DataManager.cur.bossMax;
        if (bossMax <= 0)
        {
            bossMax = 1;
        }
        int bossLvMax = Singleton<LevelManager>.instance.getBossNickName();
        if (bossLvMax > bossMax)
        {
            bossMax = bossLvMax;
        }
        string strGrade = I18NManager.GetLocalI18N("GRADE");
        // One grade is shown when both ends match or the nickname level is 0. Otherwise a range is
        // shown: bossMax 5 with nickname level 3 gives "3 grade~5 grade". A nickname level of 4
        // against bossMax 2 lifts bossMax to 4, which prints a single "4 grade".
        if (bossLvMax == bossMax || bossLvMax == 0)
        {
            textPopupWeaponStoneMax.text = bossMax.ToString() + strGrade;
        }
        else
        {
            // The DEF_BOSS_SIZE cap applies only on the range path; the single-grade path prints
            // bossMax uncapped.
            if (bossMax > GameDef.DEF_BOSS_SIZE)
            {
                bossMax = GameDef.DEF_BOSS_SIZE;
            }
            textPopupWeaponStoneMax.text = bossLvMax.ToString() + strGrade + "~" + bossMax.ToString() + strGrade;
        }
    }


    /// <summary>
    /// Writes each title entry's level, progress text and bonus. The name key is TITLE_NAME_
    /// followed by the 1-based index. Entries 0 to 4 each take their level from a different
    /// counter, and any later entry gets only its name.
    /// </summary>
    public void refreshPopupTitle()
    {
        for (int i = 0; i < titleDatas.Length; i++)
        {
            TitleData data = titleDatas[i];
            data.textTitle.text = I18NManager.Get("TITLE_NAME_" + (i + 1));

            if (i == 0)
            {
                // Play time is counted in seconds, and whole days make the level: 200000 seconds
                // gives day 2, shown as "( 2day / 3day )".
                int nowDay = (int)(DataManager.cur.achievementPlayTime / (60 * 60 * 24));
                data.textTitle.text = "Lv." + nowDay + " " + data.textTitle.text;
                string effectStr = I18NManager.Get("REVENGE_POWER");
                data.textData.text = "( " + nowDay + "day / " + (nowDay + 1) + "day )";
                data.textEffect.text = effectStr + " : +" + Singleton<LevelManager>.instance.getTitleAddRevengePower() + "%";
            }
            else if (i == 1)
            {
                // Integer division turns boss score into title levels. With a step of 100, a score
                // of 250 is level 2, and the next target is (2 + 1) * 100 = 300.
                int lvNow = DataManager.cur.winCntBoss / LevelManager.BOSS_SCORE_LV_MAX;
                data.textTitle.text = "Lv." + lvNow + " " + data.textTitle.text;
                string effectStr = I18NManager.Get("DRAGON_STONE");
                data.textData.text = "( " + DataManager.cur.winCntBoss + " score / " + ((lvNow + 1) * LevelManager.BOSS_SCORE_LV_MAX) + " score )";
                data.textEffect.text = effectStr + " : +" + Singleton<LevelManager>.instance.getTitleAddDragonStone() + "%";
            }
            else if (i == 2)
            {
                int lvNow = DataManager.cur.winCntArena / LevelManager.ARENA_SCORE_LV_MAX;
                data.textTitle.text = "Lv." + lvNow + " " + data.textTitle.text;
                string effectStr = I18NManager.Get("GET_GOLD");
                data.textData.text = "( " + DataManager.cur.winCntArena + " score / " + ((lvNow + 1) * LevelManager.ARENA_SCORE_LV_MAX) + " score )";
                data.textEffect.text = effectStr + " : +" + Singleton<LevelManager>.instance.getTitleAddGetGold() + "%";
            }
            else if (i == 3)
            {
                // The player level is stored 0-based, so 1 is added before dividing by
                // LV_TITLE_MAX and before it is shown.
                int lvNow = (DataManager.cur.lv + 1) / LevelManager.LV_TITLE_MAX;
                data.textTitle.text = "Lv." + lvNow + " " + data.textTitle.text;
                string effectStr = I18NManager.Get("ADD_EXP");
                data.textData.text = "( Lv." + (DataManager.cur.lv + 1) + " / Lv." + ((lvNow + 1) * LevelManager.LV_TITLE_MAX) + " )";
                data.textEffect.text = effectStr + " : +" + Singleton<LevelManager>.instance.getTitleAddExp() + "%";
            }
            else if (i == 4)
            {
                // This title level falls as the player level rises. The levels left below
                // DEVIL_MODE_LEVEL_REAL_MAX, at least 1, are scaled onto the
                // 1..DEVIL_MODE_LEVEL_MAX range.
                int devilLvNow = LevelManager.DEVIL_MODE_LEVEL_REAL_MAX - DataManager.cur.lv;
                if (devilLvNow <= 0)
                {
                    devilLvNow = 1;
                }
                // Example: with a real max of 100, a scaled max of 10 and player level 35, there
                // are 65 levels left, 10 * 65 / 100 = 6.5, and truncation gives 6. The float cast
                // avoids the early integer truncation that would come from dividing first.
                float scaledLv = (float)LevelManager.DEVIL_MODE_LEVEL_MAX * devilLvNow / LevelManager.DEVIL_MODE_LEVEL_REAL_MAX;
                int lvNow = (int)scaledLv;
                if (lvNow <= 0)
                {
                    lvNow = 1;
                }
                data.textTitle.text = "Lv." + lvNow + " " + data.textTitle.text;

                string effectStr = I18NManager.Get("DEVIL_POWER_NAME");
                data.textData.text = I18NManager.Get("DEVIL_POWER_TITLE_DESC");

                float rate = (float)lvNow / LevelManager.DEVIL_MODE_LEVEL_MAX;
                // The percentage moves linearly from DEVIL_MODE_START_MIN to DEVIL_MODE_START_MAX
                // as the level rises, and the result is truncated. At level 6 of 10, the rate is
                // 0.6, so it shows MIN + (MAX - MIN) * 0.6.
                int rateAll = (int)(LevelManager.DEVIL_MODE_START_MIN + (LevelManager.DEVIL_MODE_START_MAX - LevelManager.DEVIL_MODE_START_MIN) * rate);

                data.textEffect.text = effectStr + " : " + rateAll + "%";
            }
        }
    }

    /// <summary>
    /// Draws the two mana stone slots with their mana reduction percentage and grade, then the
    /// grade range a new mana stone can roll.
    /// </summary>
    public void refreshPopupWeaponManaStone()
    {
        int type1 = DataManager.getManaType(0);
        int type2 = DataManager.getManaType(1);

        int grade1 = DataManager.getManaGrade(0);
        int grade2 = DataManager.getManaGrade(1);

        float stonePower1 = DataManager.getManaMana(0);
        float stonePower2 = DataManager.getManaMana(1);      

        // Both slots are cleared first, so a slot whose type is 0 or less shows nothing.
        textPopupWeaponManaStone1.text = string.Empty;
        textPopupWeaponManaStone2.text = string.Empty;
      
        textPopupWeaponManaStone1Grade.text = string.Empty;
        textPopupWeaponManaStone2Grade.text = string.Empty;

        if (type1 > 0)
        {
            textPopupWeaponManaStone1.text += I18NManager.Get("REDUCE_MANA") + " : " + stonePower1 + "%";
          
            if (grade1 <= 0)
            {
                textPopupWeaponManaStone1Grade.text = "?" + I18NManager.Get("GRADE");
            }
            else
            {
                textPopupWeaponManaStone1Grade.text = grade1.ToString() + I18NManager.Get("GRADE");
            }
        }
        if (type2 > 0)
        {
            textPopupWeaponManaStone2.text += I18NManager.Get("REDUCE_MANA") + " : " + stonePower2 + "%";
        
            if (grade2 <= 0)
            {
                textPopupWeaponManaStone2Grade.text = "?" + I18NManager.Get("GRADE");
            }
            else
            {
                textPopupWeaponManaStone2Grade.text = grade2.ToString() + I18NManager.Get("GRADE");
            }
        }
        imgPopuppWeaponManaStone1.sprite = Singleton<ResourceManager>.instance.getMana(0);
        imgPopuppWeaponManaStone2.sprite = Singleton<ResourceManager>.instance.getMana(1);

        // The range always starts at grade 1; a mana nickname level below 1 is raised to 1, and
        // the popup then shows the single "1 grade".
        int manaMin = 1;
        int manaMax = Singleton<LevelManager>.instance.getManaNickName();
        if (manaMin > manaMax)
        {
            manaMax = manaMin;
        }
        string strGrade = I18NManager.GetLocalI18N("GRADE");
        // A nickname level of 4, for example, gives "1 grade~4 grade".
        if (manaMin == manaMax)
        {
            textPopupWeaponManaStoneMax.text = manaMax.ToString() + strGrade;
        }
        else
        {
            textPopupWeaponManaStoneMax.text = manaMin.ToString() + strGrade + "~" + manaMax.ToString() + strGrade;
        }
    }

    /// <summary>
    /// Draws the three equipped devil stone slots. A grade of 0 or less means the slot is empty,
    /// and both of its labels are cleared. A filled slot shows its localized grade name and three
    /// effect lines, one for each stored effect type and value pair.
    /// </summary>
    public void refreshPopupDevilStone()
    {
        int type1 = DataManager.getDevilType(0);
        int type2 = DataManager.getDevilType(1);
        int type3 = DataManager.getDevilType(2);

        int grade1 = DataManager.getDevilGrade(0);
        int grade2 = DataManager.getDevilGrade(1);
        int grade3 = DataManager.getDevilGrade(2);

        if (grade1 <= 0)
        {
            textPopupHeroDevilStone1Grade.text = string.Empty;
            textPopupHeroDevilStone1.text = string.Empty;

        }
        else
        {
            // The grade name key is DEVILSTONE_GRADE_ followed by the grade number, so each grade
            // value needs a matching localization entry.
            textPopupHeroDevilStone1Grade.text = I18NManager.Get("DEVILSTONE") + "\n(" + I18NManager.Get("DEVILSTONE_GRADE_" + grade1) + ")";

            int effect1 = DataManager.getDevilEffectType(0, 0);
            int effect2 = DataManager.getDevilEffectType(0, 1);
            int effect3 = DataManager.getDevilEffectType(0, 2);

            int effectNum1 = DataManager.getDevilEffectData(0, 0);
            int effectNum2 = DataManager.getDevilEffectData(0, 1);
            int effectNum3 = DataManager.getDevilEffectData(0, 2);

            string effectText = string.Empty;
            // Each effect line is produced by getDevilStoneEffectString from the effect type and
            // its integer value, and the three lines are joined with newlines.
            effectText += getDevilStoneEffectString(effect1, effectNum1);
            effectText += "\n";
            effectText += getDevilStoneEffectString(effect2, effectNum2);
            effectText += "\n";
            effectText += getDevilStoneEffectString(effect3, effectNum3);

            textPopupHeroDevilStone1.text = effectText;
        }

        if (grade2 <= 0)
        {
            textPopupHeroDevilStone2Grade.text = string.Empty;
            textPopupHeroDevilStone2.text = string.Empty;
        }
        else
        {
            textPopupHeroDevilStone2Grade.text = I18NManager.Get("DEVILSTONE") + "\n(" + I18NManager.Get("DEVILSTONE_GRADE_" + grade2) + ")";

            int effect1 = DataManager.getDevilEffectType(1, 0);
            int effect2 = DataManager.getDevilEffectType(1, 1);
            int effect3 = DataManager.getDevilEffectType(1, 2);

            int effectNum1 = DataManager.getDevilEffectData(1, 0);
            int effectNum2 = DataManager.getDevilEffectData(1, 1);
            int effectNum3 = DataManager.getDevilEffectData(1, 2);

            string effectText = string.Empty;
            effectText += getDevilStoneEffectString(effect1, effectNum1);
            effectText += "\n";
            effectText += getDevilStoneEffectString(effect2, effectNum2);
            effectText += "\n";
            effectText += getDevilStoneEffectString(effect3, effectNum3);

            textPopupHeroDevilStone2.text = effectText;
        }

        if (grade3 <= 0)
        {
            textPopupHeroDevilStone3Grade.text = string.Empty;
            textPopupHeroDevilStone3.text = string.Empty;
        }
        else
        {
            textPopupHeroDevilStone3Grade.text = I18NManager.Get("DEVILSTONE") + "\n(" + I18NManager.Get("DEVILSTONE_GRADE_" + grade3) + ")";
            int effect1 = DataManager.getDevilEffectType(2, 0);
            int effect2 = DataManager.getDevilEffectType(2, 1);
            int effect3 = DataManager.getDevilEffectType(2, 2);

            int effectNum1 = DataManager.getDevilEffectData(2, 0);
            int effectNum2 = DataManager.getDevilEffectData(2, 1);
            int effectNum3 = DataManager.getDevilEffectData(2, 2);

            string effectText = string.Empty;
            effectText += getDevilStoneEffectString(effect1, effectNum1);
            effectText += "\n";
            effectText += getDevilStoneEffectString(effect2, effectNum2);
            effectText += "\n";
            effectText += getDevilStoneEffectString(effect3, effectNum3);

            textPopupHeroDevilStone3.text = effectText;
        }

        // Sprites are set for all three slots, including empty ones, and ResourceManager chooses
        // what each slot shows.
        imgPopupHeroDevilStone1.sprite = Singleton<ResourceManager>.instance.getDevilStone(0);
        imgPopupHeroDevilStone2.sprite = Singleton<ResourceManager>.instance.getDevilStone(1);
        imgPopupHeroDevilStone3.sprite = Singleton<ResourceManager>.instance.getDevilStone(2);
    }


    /// <summary>
    /// Switches the devil stone storage popup between its three tabs: 0 is normal, 1 is collection,
    /// and any other value is the box tab. Each tab's select marker and content group are turned on
    /// and the other two are turned off, and then that tab's contents are refreshed.
    /// </summary>
    public void refreshPopupDevilStoneSaveTab()
    {
        if (popupDevilStoneSaveTabType == 0)
        {
            popupDevilStoneSaveNormalSelect.SetActive(true);
            popupDevilStoneSaveNormalUnSelect.SetActive(false);
            popupDevilStoneSaveColectionSelect.SetActive(false);
            popupDevilStoneSaveColectionUnSelect.SetActive(true);
            popupDevilStoneBoxColectionSelect.SetActive(false);
            popupDevilStoneBoxColectionUnSelect.SetActive(true);
            popupDevilStoneSaveGroupNormal.SetActive(true);
            popupDevilStoneSaveGroupCollection.SetActive(false);
            popupDevilStoneSaveGroupBox.SetActive(false);

            refreshPopupDevilStoneSaveNormal();
        }
        else if (popupDevilStoneSaveTabType == 1)
        {
            popupDevilStoneSaveNormalSelect.SetActive(false);
            popupDevilStoneSaveNormalUnSelect.SetActive(true);
            popupDevilStoneSaveColectionSelect.SetActive(true);
            popupDevilStoneSaveColectionUnSelect.SetActive(false);
            popupDevilStoneBoxColectionSelect.SetActive(false);
            popupDevilStoneBoxColectionUnSelect.SetActive(true);
            popupDevilStoneSaveGroupNormal.SetActive(false);
            popupDevilStoneSaveGroupCollection.SetActive(true);
            popupDevilStoneSaveGroupBox.SetActive(false);

            refreshPopupDevilStoneSaveCollection();
        }
        else
        {
            popupDevilStoneSaveNormalSelect.SetActive(false);
            popupDevilStoneSaveNormalUnSelect.SetActive(true);
            popupDevilStoneSaveColectionSelect.SetActive(false);
            popupDevilStoneSaveColectionUnSelect.SetActive(true);
            popupDevilStoneBoxColectionSelect.SetActive(true);
            popupDevilStoneBoxColectionUnSelect.SetActive(false);
            popupDevilStoneSaveGroupNormal.SetActive(false);
            popupDevilStoneSaveGroupCollection.SetActive(false);
            popupDevilStoneSaveGroupBox.SetActive(true);

            refreshPopupDevilStoneSaveBox();
        }
    }


    /// <summary>
    /// Marks the selected collection entry and shows its set effect. The effect is shown only if
    /// popupDevilStoneSaveCollectionGetSetItem reports that set as obtained; otherwise "???" is
    /// shown.
    /// </summary>
    public void refreshPopupDevilStoneSaveCollectionSelectInfo()
    {
        textPopupHeroDevilStoneSaveCollectionDesc.text = string.Empty;

        // Only the entry at popupDevilStoneSaveCollectionIndex gets its highlight; every other
        // entry is turned off.
        for (int i = 0; i < popupDevilStoneSaveCollectionSelect.Length; i++)
        {
            if (i == popupDevilStoneSaveCollectionIndex)
            {
                popupDevilStoneSaveCollectionSelect[i].SetActive(true);
            }
            else
            {
                popupDevilStoneSaveCollectionSelect[i].SetActive(false);
            }
        }

        if (popupDevilStoneSaveCollectionGetSetItem(popupDevilStoneSaveCollectionIndex))
        {
            // The set effect type and value are looked up by the same index as the highlight, so
            // both must point to the same collection entry.
            GameDef.DevilStoneEffectType type = Singleton<LevelManager>.instance.getDevilStoneSetEffectType(popupDevilStoneSaveCollectionIndex);
            double effectData = Singleton<LevelManager>.instance.getDevilStoneSetEffectData(popupDevilStoneSaveCollectionIndex);

            textPopupHeroDevilStoneSaveCollectionDesc.text = I18NManager.Get("DEVILSTONE_EFFECT") + " : " + getDevilStoneEffectString((int)type, effectData);
        }
        else
        {
            textPopupHeroDevilStoneSaveCollectionDesc.text = I18NManager.Get("DEVILSTONE_EFFECT") + " : " + "???";
        }
    }

    /// <summary>
    /// Highlights the selected box entry and shows its devil stone grade and effects. Title and
    /// description start empty, so they stay blank if the selection is outside the filled part of
    /// the box.
    /// </summary>
    public void refreshPopupDevilStoneSaveBoxSelectInfo()
    {
        textPopupHeroDevilStoneBoxTitle.text = string.Empty;
        textPopupHeroDevilStoneBoxDesc.text = string.Empty;

        if (DataManager.cur.devilStoneBoxCnt == 0)
        {
            for (int i = 0; i < popupDevilStoneBoxSelect.Length; i++)
            {
                popupDevilStoneBoxSelect[i].SetActive(false);
            }
        }

        for (int i = 0; i < popupDevilStoneBoxSelect.Length; i++)
        {
            GameObject box = popupDevilStoneBoxSelect[i];
            GameObject img = popupDevilStoneSaveImg[i];

            // Entries at or beyond devilStoneBoxCnt are treated as empty and never highlighted,
            // even if the selected index points at one of them.
            if (i < DataManager.cur.devilStoneBoxCnt)
            {
                if (i == popupDevilStoneBoxSelectIndex)
                {
                    popupDevilStoneBoxSelect[i].SetActive(true);

                    int type1 = DataManager.getDevilBoxType(i);
                    int grade1 = DataManager.getDevilBoxGrade(i);

                    int effect1 = DataManager.getDevilBoxEffectType(i, 0);
                    int effect2 = DataManager.getDevilBoxEffectType(i, 1);
                    int effect3 = DataManager.getDevilBoxEffectType(i, 2);

                    int effectNum1 = DataManager.getDevilBoxEffectData(i, 0);
                    int effectNum2 = DataManager.getDevilBoxEffectData(i, 1);
                    int effectNum3 = DataManager.getDevilBoxEffectData(i, 2);

                    // Box stones use the same title format as equipped stones: the DEVILSTONE
                    // label, then the localized grade name on a second line.
                    textPopupHeroDevilStoneBoxTitle.text = I18NManager.Get("DEVILSTONE") + "\n(" + I18NManager.Get("DEVILSTONE_GRADE_" + grade1) + ")";

                    string effectText = string.Empty;
                    effectText += getDevilStoneEffectString(effect1, effectNum1);
                    effectText += "\n";
                    effectText += getDevilStoneEffectString(effect2, effectNum2);
                    effectText += "\n";
                    effectText += getDevilStoneEffectString(effect3, effectNum3);

                    textPopupHeroDevilStoneBoxDesc.text = effectText;
                }
                else
                {
                    popupDevilStoneBoxSelect[i].SetActive(false);
                }
            }
            else
            {
                popupDevilStoneBoxSelect[i].SetActive(false);
            }
        }
    }


    /// <summary>
    /// Redraws the collection grid. Every image is reset to black, which marks a stone not yet
    /// collected, and then each type owned at Legend grade, in storage or in the box, is lit in
    /// white. It ends by refreshing the selected entry's text.
    /// </summary>
    public void refreshPopupDevilStoneSaveCollection()
    {
        for (int i = 0; i < popupDevilStoneSaveCollectionImg.Length; i++)
        {
            GameObject img = popupDevilStoneSaveCollectionImg[i];
            Image imgComp = img.GetComponent<Image>();
            // When the devil stone test flag is on, every image starts white, so the whole
            // collection looks collected.
            if (GameDef.DEF_TEST_DEVILSTONE_TEST)
            {
                if (imgComp != null)
                {
                    imgComp.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                }
            }
            else
            {
                if (imgComp != null)
                {
                    imgComp.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
                }
            }
        }

        int cnt = DataManager.cur.devilStoneSaveCnt;
        for (int i = 0; i < cnt; i++)
        {
            // Stored types are 1-based while the image array is 0-based, so type 1 lights image 0.
            int type = DataManager.getDevilSaveType(i) - 1;
            int grade = DataManager.getDevilSaveGrade(i);

            // Only Legend grade stones light their image; lower grades of the same type leave it
            // dark.
            if (grade == (int)GameDef.DevilStoneGrade.DevilStoneGrade_Legend)
            {
                GameObject img = popupDevilStoneSaveCollectionImg[type];
                Image imgComp = img.GetComponent<Image>();
                imgComp.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
        }

        // The box is checked after the storage list, so a Legend stone found in either place
        // lights the image.
        cnt = DataManager.cur.devilStoneBoxCnt;
        for (int i = 0; i < cnt; i++)
        {
            int type = DataManager.getDevilBoxType(i) - 1;
            int grade = DataManager.getDevilBoxGrade(i);

            if (grade == (int)GameDef.DevilStoneGrade.DevilStoneGrade_Legend)
            {
                GameObject img = popupDevilStoneSaveCollectionImg[type];
                Image imgComp = img.GetComponent<Image>();
                imgComp.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
        }

        // The selection text is refreshed last, after the image colors are set.
        refreshPopupDevilStoneSaveCollectionSelectInfo();
    }

}
