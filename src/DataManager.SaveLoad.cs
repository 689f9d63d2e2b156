/*
 * Keeps the player's whole game state in one GameData object, reached statically through the
 * singleton instance, and moves it to and from PlayerPrefs as a Base64 string under the key
 * "GameData". Awake calls loadData, which decodes and deserializes the stored string and runs
 * one-time migrations guarded by flags. It then resets the state when its version is older than
 * dataVersion and reports the time elapsed since the last save. When nothing is stored, loadData
 * builds a fresh state with initGameData, writes it with saveData and loads again. saveData stamps
 * the current UTC ticks before serializing, and loadData later subtracts them.
 */
using UnityEngine;


using System;
using System.IO;


public partial class DataManager : Singleton<DataManager>
{
    /// <summary>
    /// Writes data into one of the nine achievement level fields, chosen by a zero-based index: i =
    /// 0 sets achievementLv1 and i = 8 sets achievementLv9. Any other index, negative or above 8,
    /// matches no branch and changes nothing.
    /// </summary>
    public void setAchievemnetLv(int i, int data)
    {
        if(i == 0)
        {
            cur.achievementLv1 = data;
        }
        else if (i == 1)
        {
            cur.achievementLv2 = data;
        }
        else if (i == 2)
        {
            cur.achievementLv3 = data;
        }
        else if (i == 3)
        {
            cur.achievementLv4 = data;
        }
        else if (i == 4)
        {
            cur.achievementLv5 = data;
        }
        else if (i == 5)
        {
            cur.achievementLv6 = data;
        }
        else if (i == 6)
        {
            cur.achievementLv7 = data;
        }
        else if (i == 7)
        {
            cur.achievementLv8 = data;
        }
        else if (i == 8)
        {
            cur.achievementLv9 = data;
        }
    }


    /// <summary>
    /// Resets every listed field of the current state to its starting value, so cur must already
    /// hold an object; both new-game paths create one first. Most counters go to 0, but some start
    /// elsewhere: expMax 1, mpCur and mpMax 100, lvSkill1 1, shakeScreen and damageEffect 1, and
    /// the arena and boss tries from LevelManager defaults.
    /// </summary>
    public static void initGameData()
    {
        cur.skillOpenCur = 0;
        cur.skillOpenMax = 0;

        // Starting currency depends on this flag: 10000 coin and 500 ruby when it is set,
        // otherwise 0 of each.
        if (GameDef.DEF_GAME_VIP_YN) // debug mode
        {
            cur.coin = 10000;
            cur.ruby = 500;
        }
        else
        {
            cur.coin = 0;
            cur.ruby = 0;
        }

        cur.devilPowerOpenCnt = 0;

        cur.heroState = 0;

		cur.tryCntArena = LevelManager.DEF_TRYCNT_ARENA;
		cur.tryCntBoss = LevelManager.DEF_TRYCNT_BOSS;

        cur.stageCur = 0;
        cur.stageMax = 0;
        cur.arenaCur = 0;
        cur.arenaMax = 0;
        cur.bossCur = 0;
        cur.bossMax = 0;
        cur.heroCur = 0;
        cur.heroMax = 0;
        cur.tryDouble = 0;
        cur.lv = 0;
        cur.lvWeapon = 0;
        cur.timeOpenPowerCur = 0;
        cur.timeOpenPowerFire = 0;

        cur.stone1Power = 0;
        cur.stone1Mana = 0;
        cur.stone1Critical = 0;
        cur.stone1Type = (int)CommonUtil.GodStoneType.__POWER;
        cur.stone1Grade = 0;
        cur.stone2Power = 0;
        cur.stone2Mana = 0;
        cur.stone2Critical = 0;
        cur.stone2Type = (int)CommonUtil.GodStoneType.__POWER;
        cur.stone2Grade = 0;
        cur.stone3Power = 0;
        cur.stone3Mana = 0;
        cur.stone3Critical = 0;
        cur.stone3Type = (int)CommonUtil.GodStoneType.__POWER;
        cur.stone3Grade = 0;

        cur.soul1Gold = 0;
        cur.soul1Ruby = 0;
        cur.soul1LvUp = 0;
        cur.soul1Type = (int)CommonUtil.GodSoulType.__GOLD;
        cur.soul1Grade = 0;

        cur.soul2Gold = 0;
        cur.soul2Ruby = 0;
        cur.soul2LvUp = 0;
        cur.soul2Type = (int)CommonUtil.GodSoulType.__GOLD;
        cur.soul2Grade = 0;

        cur.soul3Gold = 0;
        cur.soul3Ruby = 0;
        cur.soul3LvUp = 0;
        cur.soul3Type = (int)CommonUtil.GodSoulType.__GOLD;
        cur.soul3Grade = 0;

        cur.devil1Type = (int)CommonUtil.DevilStoneType.__NONE;
        cur.devil2Type = (int)CommonUtil.DevilStoneType.__NONE;
        cur.devil3Type = (int)CommonUtil.DevilStoneType.__NONE;
        cur.devil1Grade = 0;
        cur.devil2Grade = 0;
        cur.devil3Grade = 0;

        cur.devil1EffectType1 = (int)CommonUtil.DevilStonePowerType.__NONE;
        cur.devil2EffectType1 = (int)CommonUtil.DevilStonePowerType.__NONE;
        cur.devil3EffectType1 = (int)CommonUtil.DevilStonePowerType.__NONE;
        cur.devil1EffectData1 = 0;
        cur.devil2EffectData1 = 0;
        cur.devil3EffectData1 = 0;
        cur.devil1EffectType2 = (int)CommonUtil.DevilStonePowerType.__NONE;
        cur.devil2EffectType2 = (int)CommonUtil.DevilStonePowerType.__NONE;
        cur.devil3EffectType2 = (int)CommonUtil.DevilStonePowerType.__NONE;
        cur.devil1EffectData2 = 0;
        cur.devil2EffectData2 = 0;
        cur.devil3EffectData2 = 0;
        cur.devil1EffectType3 = (int)CommonUtil.DevilStonePowerType.__NONE;
        cur.devil2EffectType3 = (int)CommonUtil.DevilStonePowerType.__NONE;
        cur.devil3EffectType3 = (int)CommonUtil.DevilStonePowerType.__NONE;
        cur.devil1EffectData3 = 0;
        cur.devil2EffectData3 = 0;
        cur.devil3EffectData3 = 0;

        cur.devilStoneSaveCnt = 0;
        cur.devilStoneBoxCnt = 0;

        cur.expCur = 0;
        cur.expMax = 1;

        cur.mpCur = 100;
        cur.mpMax = 100;

        cur.auto = 0;
        cur.shakeScreen = 1;
        cur.damageEffect = 1;
        cur.restart = 0;
        cur.arenaAutoRestart = 0;
        cur.restartNum = 0;
        cur.reduceEffect = 0;
        cur.autoSpeed = 0;
        cur.passAd = 0;

        cur.lvSkill1 = 1;
        cur.lvSkill2 = 0;
        cur.lvSkill3 = 0;
        cur.lvSkill4 = 0;
        cur.lvSkill5 = 0;
        cur.lvSkill6 = 0;
        cur.lvSkill7 = 0;
        cur.lvSkill8 = 0;
        cur.lvSkill9 = 0;
        cur.lvSkill10 = 0;

		cur.lvItem1 = 0;
		cur.lvItem2 = 0;
		cur.lvItem3 = 0;
		cur.lvItem4 = 0;
		cur.lvItem5 = 0;
		cur.lvItem6 = 0;
		cur.lvItem7 = 0;
		cur.lvItem8 = 0;
		cur.lvItem9 = 0;
		cur.lvItem10 = 0;

		cur.lvDevilItem1 = 0;
		cur.lvDevilItem2 = 0;
		cur.lvDevilItem3 = 0;
		cur.lvDevilItem4 = 0;
		cur.lvDevilItem5 = 0;

		cur.lvMagicBook1 = 0;
		cur.lvMagicBook2 = 0;
		cur.lvMagicBook3 = 0;
		cur.lvMagicBook4 = 0;
		cur.lvMagicBook5 = 0;

        cur.lvDragonItem1 = 0;
        cur.lvDragonItem2 = 0;
        cur.lvDragonItem3 = 0;
        cur.lvDragonItem4 = 0;
        cur.lvDragonItem5 = 0;
        cur.lvDragonItem6 = 0;
        cur.lvDragonItem7 = 0;
        cur.lvDragonItem8 = 0;
        cur.lvDragonItem9 = 0;
        cur.lvDragonItem10 = 0;

        cur.lvHeroItem1 = 0;
        cur.lvHeroItem2 = 0;
        cur.lvHeroItem3 = 0;
        cur.lvHeroItem4 = 0;
        cur.lvHeroItem5 = 0;
        cur.lvHeroItem6 = 0;
        cur.lvHeroItem7 = 0;
        cur.lvHeroItem8 = 0;
        cur.lvHeroItem9 = 0;
        cur.lvHeroItem10 = 0;

        cur.achievementPlayTime = 0;
        cur.achievementKillEnermyCnt = 0;
        cur.achievementFireCnt = 0;
        cur.achievementCriticalCnt = 0;
        cur.achievementKillBossCnt = 0;
        cur.achievementAdCnt = 0;

        cur.achievementLv1 = 0;
        cur.achievementLv2 = 0;
        cur.achievementLv3 = 0;
        cur.achievementLv4 = 0;
        cur.achievementLv5 = 0;
        cur.achievementLv6 = 0;
        cur.achievementLv7 = 0;
        cur.achievementLv8 = 0;
        cur.achievementLv9 = 0;

        cur.winCntArena = 0;
        cur.winCntBoss = 0;
        // Both flags start at 1, so a fresh state never runs the one-time migrations in loadData.
        cur.bossPointFlag = 1;
        cur.devilStoneFlag = 1;

        cur.bossPoint = 0;
        cur.arenaPoint = 0;

		cur.timeArena = 0;
		cur.timeBoss = 0;

        cur.timeHero = 0;
        cur.timeAdLimit = 0;
        cur.timeManaStone = 0;
		cur.timeHero1 = 0;
		cur.timeHero2 = 0;
		cur.timeHero3 = 0;
		cur.timeHero4 = 0;
		cur.timeHero5 = 0;
		cur.timeHero6 = 0;
		cur.timeHero7 = 0;
		cur.timeHero8 = 0;
        cur.mana1Mana = 0;
        cur.mana1Type = (int)CommonUtil.GodStoneMagicType.RED;
        cur.mana1Grade = 0;
        cur.mana2Mana = 0;
        cur.mana2Type = (int)CommonUtil.GodStoneMagicType.RED;
        cur.mana2Grade = 0;

        cur.arenaHellCur = 0;
        cur.arenaHellMax = 0;
        cur.bossHellCur = 0;
        cur.bossHellMax = 0;
        cur.bigHitCur = 0;

		// Stamping the current dataVersion keeps the version check in loadData from resetting this
		// state again on the next load.
		cur.dataVersion = dataVersion;

        cur.nickName = string.Empty;
        cur.id = string.Empty;

        cur.timeLoadLimit = 0;

        cur.soulHitType = 0;
        cur.nickFlag = 1;

        cur.magicBookType = 0;
        cur.magicBookPoint = 0;
        cur.magicBookTime = 0;


        cur.flagHeroPointReturn = 0;

        cur.timeDevilMode = 0;
    }


    /// <summary>
    /// Gives static code such as initGameData and saveData access to the singleton's m_cur; every
    /// read and write goes through instance.
    /// </summary>
    public static DataManager.GameData cur
    {
        get
        {
            return instance.m_cur;
        }

        set
        {
            instance.m_cur = value;
        }
    }

    // Use this for initialization
    void Awake()
    {
        // Loading here fills cur as soon as this component wakes, before other code can read it
        // through the static property.
        loadData();

    }

    public void loadData()
    {
        // A missing key yields the empty default, which sends control to the new-game branch
        // below.
        string base64 = PlayerPrefs.GetString("GameData", string.Empty);
        if (!string.IsNullOrEmpty(base64) && base64.Length > 0)
        {
            try
            {
                var data = System.Convert.FromBase64String(base64);
                // A string that is not valid Base64, or a stream that does not deserialize to
                // GameData, throws here and lands in the catch block.
                cur = (GameData)Util.DeserializeFromStream(new MemoryStream(data));

                DebugManager.Log("cur.bossPointFlag : "+cur.bossPointFlag);

                // When bossPointFlag is not 1, bossPoint is seeded from winCntBoss and the flag is
                // raised, so the copy happens once per state; both changes reach storage on the
                // next saveData.
                if (cur.bossPointFlag != 1)
                {
                    cur.bossPoint = cur.winCntBoss;
                    cur.bossPointFlag = 1;
                }

                if (cur.devilStoneFlag != 1)
                {
                    // For each of the 75 slots, reads eight values from separate keys such as
                    // "devilStoneSave_4_Grade" for slot 4, each defaulting to 0. It passes them to
                    // the devil-save setters, whose effect index is zero-based, hence 1-1, 2-1 and
                    // 3-1.
                    for (int i = 0; i < 75; i++)
                    {
                        int sprite = PlayerPrefs.GetInt("devilStoneSave_" + i + "_Sprite", 0);
                        int grade = PlayerPrefs.GetInt("devilStoneSave_" + i + "_Grade", 0);
                        int type1 = PlayerPrefs.GetInt("devilStoneSave_" + i + "_Type1", 0);
                        int type2 = PlayerPrefs.GetInt("devilStoneSave_" + i + "_Type2", 0);
                        int type3 = PlayerPrefs.GetInt("devilStoneSave_" + i + "_Type3", 0);
                        int data1 = PlayerPrefs.GetInt("devilStoneSave_" + i + "_Data1", 0);
                        int data2 = PlayerPrefs.GetInt("devilStoneSave_" + i + "_Data2", 0);
                        int data3 = PlayerPrefs.GetInt("devilStoneSave_" + i + "_Data3", 0);


                        setDevilSaveType(i, sprite);

                        setDevilSaveGrade(i, grade);
                        setDevilSaveEffectType(i, 1-1, type1);
                        setDevilSaveEffectType(i, 2-1, type2);
                        setDevilSaveEffectType(i, 3-1, type3);
                        setDevilSaveEffectData(i, 1-1, data1);
                        setDevilSaveEffectData(i, 2-1, data2);
                        setDevilSaveEffectData(i, 3-1, data3);

                    }
                    cur.devilStoneFlag = 1;
                }


            }
            catch
            {
                // A save that does not decode starts a new game, as when there is no save.
                cur = new GameData();
                // Saving right away replaces the stored string that failed to decode with the
                // fresh state.
                initGameData();
                saveData(true);
            }

            // A stored state whose version is below the static dataVersion is wiped. For example,
            // a stored version of 0 against dataVersion 1 resets everything, including coin, and
            // initGameData then stamps version 1.
            if (cur.dataVersion < dataVersion)
            {
                // Update new data

                // init
                initGameData();

            }

            // Ticks are 100-nanosecond units, so a difference of 600,000,000 ticks gives 60
            // seconds. initGameData does not touch lastSaveTime, so after a version reset this
            // still measures from the stored save. On the new-game path saveData has just set it,
            // which gives nearly zero.
            double passTimeAll = (new TimeSpan(DateTime.UtcNow.Ticks-cur.lastSaveTime)).TotalSeconds;

            // all_save_time
            GameManager.setTimePassAll(passTimeAll);

            // Only this branch sets the flag; the new-game branch reaches it through its recursive
            // loadData call.
            isLoadedData = true;
        }
        else
        {
            cur = new GameData();

            initGameData();
            
            saveData(true);

            // Reloading runs the stored-data branch on the state just written, so elapsed time and
            // isLoadedData are set the same way as for an existing save.
            loadData();
        }
    }
    /// <summary>
    /// Replaces cur from a given Base64 string and nothing more. There are no flag migrations,
    /// version check, elapsed-time report or isLoadedData update, and nothing is written to
    /// PlayerPrefs.
    /// </summary>
    public void loadData(string dataString)
    {
        try
        {
            var data = System.Convert.FromBase64String(dataString);
            cur = (GameData)Util.DeserializeFromStream(new MemoryStream(data));
        }
        catch
        {
            // A save that does not decode leaves a blank game (lv 0), which the cloud load treats as failed.
            cur = new GameData();
        }
    }

    /// <summary>
    /// Each loaded state's dataVersion is compared against this value, so raising it resets every
    /// older saved state on its next load.
    /// </summary>
    public static int dataVersion = 1;
    public static void saveData(bool forceSave = false)
    {
        {
            // The stamp must precede serialization so that the stored ticks are the ones loadData
            // later subtracts from the current time.
            cur.lastSaveTime = DateTime.UtcNow.Ticks;

            var data = Util.SerializeToStream(cur).ToArray();
            // The state is stored as Base64 text under the same "GameData" key that loadData
            // reads, replacing any earlier save.
            PlayerPrefs.SetString("GameData", System.Convert.ToBase64String(data));
        }
    }
}
