/*
 * Loads the game's balance numbers from the Level/level CSV sheet into fields and arrays during
 * Awake, sets a few tables by hand, and turns them into per-level values for the rest of the game.
 * Most getters combine these fields with the player's saved state read from DataManager.cur.
 * Growth curves take the form START * ADD^level, split into segments at the changeBalance
 * breakpoints so that each segment continues from the product of the ones before it. Equipment
 * effects take the form START + ADD * (level - 1). Power and mana totals gather flat parts first
 * and then apply one summed percent from items, stones, titles and devil stones. Awake must finish
 * before any getter runs, because until then the sheet-driven fields are zero and the arrays are
 * null.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// LevelManager.instance resolves to the same inherited static member as
/// Singleton&lt;LevelManager&gt;.instance, and the getters use both forms. No result is cached, so
/// each call reflects the current DataManager.cur state. A few getters also draw random numbers, so
/// two calls with the same arguments can return different values.
/// </summary>
public class LevelManager : Singleton<LevelManager> {
    ///////////////////////////////////////////
    // 레벨
    ///////////////////////////////////////////
    public static int UNIT_CNT = 10;    

    ///////////////////////////////////////////
    // Game Rule
    ///////////////////////////////////////////
    public static int DEF_TRYCNT_ARENA = 3;
    public static int DEF_TRYCNT_BOSS = 2;
    public static int DEF_OPEN_POWER_TIME_WAIT_MAX = 120;
    public static int DEF_OPEN_POWER_TIME_CONTINUE_MAX = 30;
    /// <summary>
    /// These are the skill levels that getSkillPower adds while timeOpenPowerFire is positive. The
    /// second open-power state adds twice as many levels as the first.
    /// </summary>
    public static int DEF_OPEN_POWER_PLUS_SKILL1 = 15;
    public static int DEF_OPEN_POWER_PLUS_SKILL2 = 30;

    /// <summary>
    /// These are the bounds passed to GameManager.range for the normal-mode ruby reward in
    /// getRubyByTreasure. No other game type uses them.
    /// </summary>
    private static int RUBY_GET_MIN = 7;
    private static int RUBY_GET_MAX = 10;
    public static double CRITICAL_BASIC_RATE = 100d;
    public static float TIME_DEVIL_MODE_MAX = 30f;
    public static float TIMESCALE_DEVIL_MODE = 2f;
    public static int DEVIL_MODE_LEVEL_MAX = 100;
    public static int DEVIL_MODE_LEVEL_REAL_MAX = 1000;
    public static float DEVIL_MODE_START_MAX = 20f;
    public static float DEVIL_MODE_START_MIN = 5f;
    /// <summary>
    /// These two values generate the mana title tiers in Awake. Tier i covers (300 + (i - 1) * 200,
    /// 300 + i * 200], so tier 1 is (300, 500] and tier 2 is (500, 700].
    /// </summary>
    public static int MANA_STONE_LIMIT_LEVEL = 300;
    public static int MANA_STONE_ADD_LEVEL = 200;
    public static float MANA_STONE_LIMIT_TIME = 1200f;
    public static int SOUL_STONE_FIRE_MIN = 90;
    public static int SOUL_STONE_FIRE_START = 20;
    public static int SOUL_STONE_FIRE_EFFECT_CNT = 5;
    public static double STONE_GET_PRICE = 40d;
    public static int SOUL_GET_PRICE = 10;
    public static int SOUL_STONE_START_MIN = 200;
    public static int ARENA_SHOP_START_MIN = 1000;
    public static int SOUL_STONE_EFFECT_RUBY_RATE = 40;
    public static int SOUL_STONE_EFFECT_COIN_RATE = 50;
    public static int RESTART_COUNT = 500;
    /// <summary>
    /// This is the percent added per unit of DataManager.cur.heroMax in both getTotalPower and
    /// getManaTotal. A heroMax of 3 contributes 90 before the other percents are summed.
    /// </summary>
    public static double REVENGE_POWER_ADD = 30d;
    public static int RUBY_GET_RATE = 40;
    /// <summary>
    /// These are integer divisors for the title bonuses. getTitleAddDragonStone gives one point per
    /// full 500 boss wins, getTitleAddGetGold one point per 500 arena wins, and getTitleAddExp
    /// three points per 500 levels.
    /// </summary>
    public static int BOSS_SCORE_LV_MAX = 500;
    public static int ARENA_SCORE_LV_MAX = 500;
    public static int LV_TITLE_MAX = 500;
    public static double ENRMY_BOSS_HP_RATE = 5d;
    public static float HERO_RETRY_TIME_LIMIT = 21600f;
    public static float MAGIC_BOOK_TIME_LIMIT = 43200f;
    public static int MAGIC_BOOK_ADD_POINT = 100;
    public static int DEVIL_STONE_COLLECTION_RATE = 70;
    public static int DEVIL_STONE_RARE_RATE = 10;
    public static int DEVIL_STONE_REALRARE_RATE = 2;
    public static int DEVIL_STONE_OPENPOWER1_RATE = 2;
    public static int DEVIL_STONE_OPENPOWER2_RATE = 2;
    
    ///////////////////////////////////////////


    ///////////////////////////////////////////
    // Data 시트
    ///////////////////////////////////////////
    public class Data {
        public string name;
        public string data;
    }
    /// <summary>
    /// Holds the raw sheet strings keyed by the NAME column and is filled once in Awake with
    /// Dictionary.Add. Every parse in Awake looks a key up here, and the indexer throws
    /// KeyNotFoundException when a name is absent from the sheet.
    /// </summary>
    private Dictionary<string, string> m_data = new Dictionary<string, string>();

    /// <summary>
    /// These are the breakpoints of the piecewise curves. getPowerByLv and getManaByLv switch
    /// factor at changeBalanceLv, and getMPBySkill switches at each of the six level values.
    /// changeBalanceStage is the stage breakpoint read by getExpByStage and getEnermyNorHP.
    /// </summary>
    public static int changeBalanceLv = 3850;
    public static int changeBalanceStage = 9000;
    public static int changeBalanceLv2 = 10850;
    public static int changeBalanceLv3 = 15850;
    public static int changeBalanceLv4 = 23000;
    public static int changeBalanceLv5 = 25000;
    public static int changeBalanceLv6 = 25200;

    /// <summary>
    /// Level power is POWER_START * POWER_ADD^lv up to changeBalanceLv. Beyond that level it is
    /// multiplied by POWER_ADD_S once for each further level.
    /// </summary>
    double POWER_START;
    double POWER_ADD;
    double POWER_ADD_S;

    // 20180306 done
    double NEED_MANA_FOR_POWER_ADD;
    /// <summary>
    /// These are the per-level mana-cost factors for the successive level segments in getMPBySkill.
    /// The base factor covers levels up to changeBalanceLv, _S covers up to changeBalanceLv2, and
    /// each extra S moves one segment further.
    /// </summary>
    double NEED_MANA_FOR_POWER_ADD_S;
    double NEED_MANA_FOR_POWER_ADD_SS;
    double NEED_MANA_FOR_POWER_ADD_SSS;
    double NEED_MANA_FOR_POWER_ADD_SSSS;
    double NEED_MANA_FOR_POWER_ADD_SSSSS;
    
    // 20180306 done
    double WEAPON_POWER_START;
    /// <summary>
    /// Weapon power and weapon mana both grow as START * ADD^weaponLevel with no breakpoint, so
    /// weapon level 0 gives the START value.
    /// </summary>
    double WEAPON_POWER_ADD;           
    double WEAPON_MANA_START;
    double WEAPON_MANA_ADD;                

    // 20180306 done
    double WEPON_UPGRADE_COIN_START;         // 무기강화 코인 비용 최초값
    double WEPON_UPGRADE_RUBY_START;          // 무기강화 루비 비용 최초값
	
	double WEPON_UPGRADE_COIN_ADD;           // 무기강화 코인 비용 비율
    double WEPON_UPGRADE_RUBY_ADD;            // 무기강화 코인 비용 비율

    // 20180305
    double MANA_LV_START;
    double MANA_LV_ADD;                  // 레벨 측정 상수
    double MANA_LV_ADD_S;                  // 레벨 측정 상수
    double MANA_NEED_FOR_FIRE;           // 필요 마나 = 필요마나 + (필요 마나 * n)

    /// <summary>
    /// getNextExp uses EXP_NEXT_LV_START * EXP_NEXT_LV_ADD^lv. The four EXP_GET_STAGE factors are
    /// the per-stage growth rates of the segments in getExpByStage, and EXP_GET_COIN_FROM_EXP_RATE
    /// converts that exp into coin in getCoinByStage.
    /// </summary>
    double EXP_NEXT_LV_START;
    double EXP_NEXT_LV_ADD;
    double EXP_GET_STAGE;
    double EXP_GET_STAGE_S;
    double EXP_GET_STAGE_SS;
    double EXP_GET_STAGE_SSS;
    double EXP_GET_COIN_FROM_EXP_RATE;

    /// <summary>
    /// This is the multiplier getCoinByTreasure applies to the stage coin, so treasure coin follows
    /// the same piecewise stage curve as exp.
    /// </summary>
    double COIN_GET_RATE_FROM_TREASURE;

    /// <summary>
    /// getCriticalByLv returns lv * CRITICAL_ADD only. CRITICAL_START is exposed as a public field
    /// and is not added in that getter.
    /// </summary>
    public double CRITICAL_START;         // 필살
    double CRITICAL_ADD;         // 필살

    double SKILL_ADD;                    // 스킬 파워 상승 비율
    double SKILL_ADD_NEED_MANA;          // 스킬 파워 상승에 따른 마나증가량
    double SKILL_ADD_UPGRADE;            // 스킬 가격 상승 비율
    double[] SKILL_UPGRADE_START;        // 스킬 강화 비용
    /// <summary>
    /// These per-skill arrays have DEF_SKILL_SIZE entries and are indexed by skill number from 0.
    /// Awake fills index i from the sheet key numbered i + 1, so skill 0 reads SKILL_1_POWER_START.
    /// </summary>
    double[] SKILL_POWER_START;
    double[] SKILL_OPEN_PRICE;
    double[] SKILL_WEIGHT;

    // 광석
    public float[] STONE_MIN;
    /// <summary>
    /// These reward ranges are set per index by hand in Awake rather than read from the sheet. The
    /// stone and mana arrays are sized DEF_BOSS_SIZE and the soul arrays DEF_ARENA_SOUL_MAX. Awake
    /// writes stone and soul indices 0 to 19 and mana indices 0 to 9, so those sizes must cover
    /// them or Awake throws.
    /// </summary>
    public float[] STONE_MAX;
    public float[] MANA_MIN;
    public float[] MANA_MAX;
    public float[] SOUL_MIN;
    public float[] SOUL_MAX;

    double ENERMY_HP_START;                         // 적 HP
    double ENERMY_HP_ADD;                          // 적 HP 상승계수
    /// <summary>
    /// These are the growth factors per stage segment. getEnermyHP uses the base factor up to stage
    /// 2000, _S up to 2700 and _SS beyond. getEnermyNorHP adds _SSS past changeBalanceStage.
    /// </summary>
    double ENERMY_HP_ADD_S;
    double ENERMY_HP_ADD_SS;
    double ENERMY_HP_ADD_SSS;

    public int ENRMY_BOSS_SHOW_CNT;                  // 보스 전투 KILL 당 금액 증가 횟수
    public double ENRMY_BOSS_GET_MANA_RATE;               // 보스 전투 GET 마나 증가 비율

    public double ENRMY_BOSS_KILL_MANA_RATE;                // 보스 전투 KILL 마나 증가 비율
    public double HELLMODE_REWARD_RATE;               // 보스 전투 KILL 마나 증가 비율

    /// <summary>
    /// Arena and boss HP come from getEnermyHP at a derived stage, START * ADD^current count,
    /// truncated to int. The time limits loaded here are replaced by 15 when
    /// GameDef.DEF_TEST_AD_SHORT is set.
    /// </summary>
    public int ARENA_LEVEL_START;
    public float ARENA_LEVEL_ADD;
    public int ARENA_LEVEL_LIMIT;
    public float ARENA_TIME_LIMIT;
    public int BOSS_LEVEL_START;
    public float BOSS_LEVEL_ADD;
    public int BOSS_LEVEL_LIMIT;
    public float BOSS_TIME_LIMIT;

    /// <summary>
    /// Each title tier is a (min, max] range of a count. Tier 0 is set to (0, 0], and since the
    /// getters return early for counts of 0 or less, tier 0 is only ever returned by fall-through.
    /// </summary>
    public int[] BOSS_NICK_MIN;
    public int[] BOSS_NICK_MAX;
    public int[] SOUL_NICK_MIN;
    public int[] SOUL_NICK_MAX;
    public int[] MANA_NICK_MIN;
    public int[] MANA_NICK_MAX;

    /// <summary>
    /// Hero HP uses the same derived-stage scheme as arena and boss HP. In hell mode getHeroHP
    /// shifts the exponent up by DEF_HERO_SIZE.
    /// </summary>
    public int HERO_LEVEL_START;
    public float HERO_LEVEL_ADD;
    public int HERO_LEVEL_LIMIT;
    public float HERO_TIME_LIMIT;

    /// <summary>
    /// Hero ruby grows linearly as START + ADD * heroCur, while arena and boss ruby grow
    /// geometrically as START * ADD^current count.
    /// </summary>
    public double HERO_REWARD_RUBY_START;
    public double HERO_REWARD_RUBY_ADD;
    double ARENA_REWARD_RUBY_START;
    double ARENA_REWARD_RUBY_ADD;
    double BOSS_REWARD_RUBY_START;
    double BOSS_REWARD_RUBY_ADD;
    

    /// <summary>
    /// getInfoLvPrice returns INFO_LV_UP_RUBY_START whatever level it is given.
    /// </summary>
    double INFO_LV_UP_RUBY_START;
    double INFO_LV_UP_RUBY_ADD;

    /// <summary>
    /// Holds the base target of each achievement, which getAchievemnetMax scales by
    /// ACHIEVEMENT_NEXT_ADD^lv.
    /// </summary>
    public double[] ACHIEVEMENT_DATA;
    public double ACHIEVEMENT_REWARD_RUBY;
    public double ACHIEVEMENT_NEXT_ADD;
    public double[] ITEM_OPEN_PRICE;          // 보조 아템 가격
    public double ITEM_UPGRADE_PRICE;         // 아템 강화 비용 비율
    public double ITEM_UPGRADE_ADD;           // 아템 강화 비용 비율
    public double[] ITEM_EFFECT_START;        // 아템 최초 가격
    public double[] ITEM_EFFECT_ADD;          // 아템 가격 증가 비율

    public int[] ITEM_LEVEL_MAX;            // 아템 가격 증가 비율

    public double[] MAGIC_BOOK_OPEN_PRICE;          // 보조 아템 가격
    public double MAGIC_BOOK_UPGRADE_PRICE;         // 아템 강화 비용 비율
    public double MAGIC_BOOK_UPGRADE_ADD;           // 아템 강화 비용 비율
    public double[] MAGIC_BOOK_POWER_START;        // 아템 초기
    public double[] MAGIC_BOOK_POWER_ADD;        // 아템 증가
    public double[] MAGIC_BOOK_EFFECT_START;        // 아템 초기
    public double[] MAGIC_BOOK_EFFECT_ADD;          // 아템 증가
    public int[] MAGIC_BOOK_LEVEL_MAX;            // 아템 가격 증가 비율
    
    public int[] DRAGON_ITEM_OPEN_PRICE;          // 보조 아템 가격
    public int DRAGON_ITEM_UPGRADE_PRICE;         // 아템 강화 비용 비율
    public int DRAGON_ITEM_UPGRADE_ADD;           // 아템 강화 비용 비율
    /// <summary>
    /// Dragon, hero and devil effects are linear in level as START[i] + ADD[i] * (lv - 1), and the
    /// getters return 0 while the level is 0.
    /// </summary>
    public int[] DRAGON_ITEM_EFFECT_START;        // 아템 최초 가격
    public int[] DRAGON_ITEM_EFFECT_ADD;          // 아템 가격 증가 비율
    public int[] DRAGON_ITEM_LEVEL_MAX;            // 아템 가격 증가 비율

    public int[] HERO_ITEM_OPEN_PRICE;          // 보조 아템 가격
    public double HERO_ITEM_UPGRADE_ADD;           // 아템 강화 비용 비율
    public double HERO_ITEM_UPGRADE_ADD_NEW;           // 아템 강화 비용 비율
    public int[] HERO_ITEM_EFFECT_START;        // 아템 최초 가격
    public int[] HERO_ITEM_EFFECT_ADD;          // 아템 가격 증가 비율
    public int[] HERO_ITEM_LEVEL_MAX;            // 아템 가격 증가 비율

    public int[] DEVIL_ITEM_OPEN_PRICE;          // 보조 아템 가격
    public double DEVIL_ITEM_UPGRADE_ADD;           // 아템 강화 비용 비율
    public int[] DEVIL_ITEM_EFFECT_START;        // 아템 최초 가격
    public int[] DEVIL_ITEM_EFFECT_ADD;          // 아템 가격 증가 비율
    public int[] DEVIL_ITEM_LEVEL_MAX;            // 아템 가격 증가 비율

    public float AD_LIMIT_TIME;                      // 원스토어에서는 20시간

    public int RANDOM_RUBY_START;          // 광고후 루나 추가 최초 값
    public int RANDOM_RUBY_ADD;            // 광고후 루비 추가 비율


    ///////////////////////////////////////////
    // Function
    ///////////////////////////////////////////
    // Use this for initialization
    void Awake () {

        // Every array is allocated here before the setters and parse loops below write into it.
        // Moving any fill above this block would write into a null array and throw.
        SKILL_POWER_START = new double[GameDef.DEF_SKILL_SIZE];
        SKILL_OPEN_PRICE = new double[GameDef.DEF_SKILL_SIZE];
        SKILL_UPGRADE_START = new double[GameDef.DEF_SKILL_SIZE];
        SKILL_WEIGHT = new double[GameDef.DEF_SKILL_SIZE];

        ACHIEVEMENT_DATA = new double[GameDef.DEF_ACHIEVEMNET_MAX];

        ITEM_OPEN_PRICE = new double[GameDef.DEF_ITEM_SIZE];
        ITEM_EFFECT_START = new double[GameDef.DEF_ITEM_SIZE];
        ITEM_EFFECT_ADD = new double[GameDef.DEF_ITEM_SIZE];
        ITEM_LEVEL_MAX = new int[GameDef.DEF_ITEM_SIZE];

        MAGIC_BOOK_OPEN_PRICE = new double[GameDef.DEF_MAGIC_BOOK_SIZE];
        MAGIC_BOOK_POWER_START = new double[GameDef.DEF_MAGIC_BOOK_SIZE];
        MAGIC_BOOK_POWER_ADD = new double[GameDef.DEF_MAGIC_BOOK_SIZE];
        MAGIC_BOOK_EFFECT_START = new double[GameDef.DEF_MAGIC_BOOK_SIZE];
        MAGIC_BOOK_EFFECT_ADD = new double[GameDef.DEF_MAGIC_BOOK_SIZE];
        MAGIC_BOOK_LEVEL_MAX = new int[GameDef.DEF_MAGIC_BOOK_SIZE];

        DRAGON_ITEM_OPEN_PRICE = new int[GameDef.DEF_DRAGON_STONE_MAX];
        DRAGON_ITEM_EFFECT_START = new int[GameDef.DEF_DRAGON_STONE_MAX];
        DRAGON_ITEM_EFFECT_ADD = new int[GameDef.DEF_DRAGON_STONE_MAX];
        DRAGON_ITEM_LEVEL_MAX = new int[GameDef.DEF_DRAGON_STONE_MAX];

        HERO_ITEM_OPEN_PRICE = new int[GameDef.DEF_ARENA_SHOP_MAX];
        HERO_ITEM_EFFECT_START = new int[GameDef.DEF_ARENA_SHOP_MAX];
        HERO_ITEM_EFFECT_ADD = new int[GameDef.DEF_ARENA_SHOP_MAX];
        HERO_ITEM_LEVEL_MAX = new int[GameDef.DEF_ARENA_SHOP_MAX];

        DEVIL_ITEM_OPEN_PRICE = new int[GameDef.DEF_DEVIL_SHOP_MAX];
        DEVIL_ITEM_EFFECT_START = new int[GameDef.DEF_DEVIL_SHOP_MAX];
        DEVIL_ITEM_EFFECT_ADD = new int[GameDef.DEF_DEVIL_SHOP_MAX];
        DEVIL_ITEM_LEVEL_MAX = new int[GameDef.DEF_DEVIL_SHOP_MAX];

        STONE_MIN = new float[GameDef.DEF_BOSS_SIZE];
        STONE_MAX = new float[GameDef.DEF_BOSS_SIZE];
        MANA_MIN = new float[GameDef.DEF_BOSS_SIZE];
        MANA_MAX = new float[GameDef.DEF_BOSS_SIZE];
        SOUL_MIN = new float[GameDef.DEF_ARENA_SOUL_MAX];
        SOUL_MAX = new float[GameDef.DEF_ARENA_SOUL_MAX];

        BOSS_NICK_MIN = new int[GameDef.DEF_BOSS_NICK_SIZE];
        BOSS_NICK_MAX = new int[GameDef.DEF_BOSS_NICK_SIZE];

        SOUL_NICK_MIN = new int[GameDef.DEF_BOSS_NICK_SIZE];
        SOUL_NICK_MAX = new int[GameDef.DEF_BOSS_NICK_SIZE];

        MANA_NICK_MIN = new int[GameDef.DEF_BOSS_NICK_SIZE];
        MANA_NICK_MAX = new int[GameDef.DEF_BOSS_NICK_SIZE];

        // These (min, max) pairs per index are fixed in code rather than loaded from the sheet, so
        // changing them needs a code change and not a sheet edit.
        setStoneData(0, 1f, 1f*2f);
        setStoneData(1, 1f*2f, 1f*4f);
        setStoneData(2, 1f*4f, 1f*6f);
        setStoneData(3, 1f*6f, 1f*8f);
        setStoneData(4, 1f*8f, 1f*10f);
        setStoneData(5, 1f*10f, 1f*12f);
        setStoneData(6, 1f*12f, 1f*13f);
        setStoneData(7, 1f*13f, 1f*15f);
        setStoneData(8, 1f*15f, 1f*17f);
        setStoneData(9, 1f*17f, 1f*19f);
        setStoneData(10, 1f*19f, 1f*21f);
        setStoneData(11, 1f*21f, 1f*23f);
        setStoneData(12, 1f*23f, 1f*25f);
        setStoneData(13, 1f*25f, 1f*27f);
        setStoneData(14, 1f*27f, 1f*30f);
        setStoneData(15, 1f*30f, 1f*34f);
        setStoneData(16, 1f*34f, 1f*38f);
        setStoneData(17, 1f*38f, 1f*43f);
        setStoneData(18, 1f*42f, 1f*46f);
        setStoneData(19, 1f*46f, 1f*50f);
        // The soul ranges are set by hand in the same way for indices 0 to 19, and each pair's min
        // matches the previous pair's max.
        setSoulData(0, 1f*1f, 1f*2f);
        setSoulData(1, 1f*2f, 1f*4f);
        setSoulData(2, 1f*4f, 1f*5f);
        setSoulData(3, 1f*5f, 1f*6f);
        setSoulData(4, 1f*6f, 1f*7f);
        setSoulData(5, 1f*7f, 1f*8f);
        setSoulData(6, 1f*8f, 1f*10f);
        setSoulData(7, 1f*10f, 1f*11f);
        setSoulData(8, 1f*11f, 1f*12f);
        setSoulData(9, 1f*12f, 1f*14f);
        setSoulData(10, 1f*14f, 1f*15f);
        setSoulData(11, 1f*15f, 1f*16f);
        setSoulData(12, 1f*16f, 1f*18f);
        setSoulData(13, 1f*18f, 1f*20f);
        setSoulData(14, 1f*20f, 1f*22f);
        setSoulData(15, 1f*22f, 1f*24f);
        setSoulData(16, 1f*24f, 1f*26f);
        setSoulData(17, 1f*26f, 1f*28f);
        setSoulData(18, 1f*28f, 1f*30f);
        setSoulData(19, 1f*30f, 1f*32f);
        // The mana ranges cover indices 0 to 9 only, and consecutive pairs share an edge.
        setManaData(0, 1f*1f, 1f*5f);
        setManaData(1, 1f*5f, 1f*9f);
        setManaData(2, 1f*9f, 1f*12f);
        setManaData(3, 1f*12f, 1f*14f);
        setManaData(4, 1f*14f, 1f*16f);
        setManaData(5, 1f*16f, 1f*19f);
        setManaData(6, 1f*19f, 1f*22f);
        setManaData(7, 1f*22f, 1f*25f);
        setManaData(8, 1f*25f, 1f*28f);
        setManaData(9, 1f*28f, 1f*31f);


        // These are the boss title tiers by boss win count. With these values, 45 wins falls in
        // tier 2's (30, 100].
        setBossNickData(0, 0, 0);
        setBossNickData(1, 0, 30);
        setBossNickData(2, 30, 100);
        setBossNickData(3, 100, 150);
        setBossNickData(4, 150, 300);
        setBossNickData(5, 300, 500);
        setBossNickData(6, 500, 700);
        setBossNickData(7, 700, 900);
        setBossNickData(8, 900, 1100);
        setBossNickData(9, 1100, 1100);

        // These are the arena title tiers by arena win count, laid out as the same (min, max]
        // pairs.
        setSoulNickData(0, 0, 0);
        setSoulNickData(1, 0, 150);
        setSoulNickData(2, 150, 400);
        setSoulNickData(3, 400, 800);
        setSoulNickData(4, 800, 1200);
        setSoulNickData(5, 1200, 1800);
        setSoulNickData(6, 1800, 2200);
        setSoulNickData(7, 2200, 3000);
        setSoulNickData(8, 3000, 5000);
        setSoulNickData(9, 5000, 10000);

        // Tier 0 is the (0, 0] range. The loop generates tiers from 1 up to DEF_BOSS_NICK_SIZE - 1
        // from the mana stone constants.
        setManaNickData(0, 0, 0);
        for(int i = 1; i < GameDef.DEF_BOSS_NICK_SIZE; i++) {
            int min;
            int max;

            // Tier i's max equals tier i + 1's min. Under the (min, max] test in getManaNickName,
            // each count above 300 therefore matches exactly one generated tier: 500 is in tier 1
            // and 501 is in tier 2.
            min = MANA_STONE_LIMIT_LEVEL + (i - 1) * MANA_STONE_ADD_LEVEL;
            max = MANA_STONE_LIMIT_LEVEL + i * MANA_STONE_ADD_LEVEL;

            setManaNickData(i, min, max);
        }
        

        // 추가 될때마다 하나씩 추가
        for(int i = 0; i < GameDef.DEF_ITEM_SIZE; i++) ITEM_LEVEL_MAX[i] = 0;
        // Item caps start at 0 and magic book caps at 10. The three item indices below then raise
        // their own caps to 10 after the loop.
        for (int i = 0; i < GameDef.DEF_MAGIC_BOOK_SIZE; i++) MAGIC_BOOK_LEVEL_MAX[i] = 10;
        ITEM_LEVEL_MAX[4] = 10;
        ITEM_LEVEL_MAX[5] = 10;
        ITEM_LEVEL_MAX[8] = 10;

        // The default is written first and the listed indices are overwritten afterwards, so
        // per-index caps must stay below their loop or the loop would reset them.
        for (int i = 0; i < GameDef.DEF_DRAGON_STONE_MAX; i++) DRAGON_ITEM_LEVEL_MAX[i] = 10;
        DRAGON_ITEM_LEVEL_MAX[0] = 50;
        DRAGON_ITEM_LEVEL_MAX[1] = 50;
        DRAGON_ITEM_LEVEL_MAX[3] = 70;
        DRAGON_ITEM_LEVEL_MAX[4] = 70;

        for (int i = 0; i < GameDef.DEF_ARENA_SHOP_MAX; i++) HERO_ITEM_LEVEL_MAX[i] = 15;

        for (int i = 0; i < GameDef.DEF_DEVIL_SHOP_MAX; i++) DEVIL_ITEM_LEVEL_MAX[i] = 10;

        // Each row must have NAME and DATA columns. ToString turns whatever CSVReader stored for
        // them into the raw strings kept in m_data.
        List<Dictionary<string, object>> dataList = CSVReader.Read("Level/level");
        
        for (int i = 0; i < dataList.Count; i++)
        {
            string key = dataList[i]["NAME"].ToString();
            string value = dataList[i]["DATA"].ToString();

            // Dictionary.Add throws ArgumentException on a repeated NAME, which stops Awake before
            // any value has been parsed.
            m_data.Add(key, value);
        }


        // The sheet writes decimals with a point, so the fields are parsed with the invariant
        // culture whatever the device's locale; the locale's culture is put back afterwards.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Each Parse throws when a key is missing or when it cannot read the text, so every name
        // used below must be present in the sheet. Fields read with int.Parse need whole numbers,
        // because int.Parse rejects a decimal point.
        POWER_START = double.Parse(m_data["POWER_START"]);
        POWER_ADD = double.Parse(m_data["POWER_ADD"]);
        POWER_ADD_S = double.Parse(m_data["POWER_ADD_S"]);

        NEED_MANA_FOR_POWER_ADD = double.Parse(m_data["NEED_MANA_FOR_POWER_ADD"]);
        NEED_MANA_FOR_POWER_ADD_S = double.Parse(m_data["NEED_MANA_FOR_POWER_ADD_S"]);
        NEED_MANA_FOR_POWER_ADD_SS = double.Parse(m_data["NEED_MANA_FOR_POWER_ADD_SS"]);
        NEED_MANA_FOR_POWER_ADD_SSS = double.Parse(m_data["NEED_MANA_FOR_POWER_ADD_SSS"]);
        NEED_MANA_FOR_POWER_ADD_SSSS = double.Parse(m_data["NEED_MANA_FOR_POWER_ADD_SSSS"]);
        NEED_MANA_FOR_POWER_ADD_SSSSS = double.Parse(m_data["NEED_MANA_FOR_POWER_ADD_SSSSS"]);

        WEAPON_POWER_START = double.Parse(m_data["WEAPON_POWER_START"]);
        WEAPON_POWER_ADD = double.Parse(m_data["WEAPON_POWER_ADD"]);
        WEAPON_MANA_START = double.Parse(m_data["WEAPON_MANA_START"]);
        WEAPON_MANA_ADD = double.Parse(m_data["WEAPON_MANA_ADD"]);

        WEPON_UPGRADE_COIN_START = double.Parse(m_data["WEPON_UPGRADE_COIN_START"]);
        WEPON_UPGRADE_RUBY_START = double.Parse(m_data["WEPON_UPGRADE_RUBY_START"]);
        WEPON_UPGRADE_COIN_ADD = float.Parse(m_data["WEPON_UPGRADE_COIN_ADD"]);
        WEPON_UPGRADE_RUBY_ADD = float.Parse(m_data["WEPON_UPGRADE_RUBY_ADD"]);

        MANA_LV_START = double.Parse(m_data["MANA_LV_START"]);
        MANA_LV_ADD = double.Parse(m_data["MANA_LV_ADD"]);
        MANA_LV_ADD_S = double.Parse(m_data["MANA_LV_ADD_S"]);
        MANA_NEED_FOR_FIRE = double.Parse(m_data["MANA_NEED_FOR_FIRE"]);

        EXP_NEXT_LV_START = double.Parse(m_data["EXP_NEXT_LV_START"]);
        EXP_NEXT_LV_ADD = double.Parse(m_data["EXP_NEXT_LV_ADD"]);
        EXP_GET_STAGE = double.Parse(m_data["EXP_GET_STAGE"]);
        EXP_GET_STAGE_S = double.Parse(m_data["EXP_GET_STAGE_S"]);
        EXP_GET_STAGE_SS = double.Parse(m_data["EXP_GET_STAGE_SS"]);
        EXP_GET_STAGE_SSS = double.Parse(m_data["EXP_GET_STAGE_SSS"]);
        EXP_GET_COIN_FROM_EXP_RATE = double.Parse(m_data["EXP_GET_COIN_FROM_EXP_RATE"]);

        ENERMY_HP_START = double.Parse(m_data["ENERMY_HP_START"]);
        ENERMY_HP_ADD = double.Parse(m_data["ENERMY_HP_ADD"]);
        ENERMY_HP_ADD_S = double.Parse(m_data["ENERMY_HP_ADD_S"]);
        ENERMY_HP_ADD_SS = double.Parse(m_data["ENERMY_HP_ADD_SS"]);
        ENERMY_HP_ADD_SSS = double.Parse(m_data["ENERMY_HP_ADD_SSS"]);

        ENRMY_BOSS_SHOW_CNT = int.Parse(m_data["ENRMY_BOSS_SHOW_CNT"]);
        ENRMY_BOSS_GET_MANA_RATE = double.Parse(m_data["ENRMY_BOSS_GET_MANA_RATE"]);
        ENRMY_BOSS_KILL_MANA_RATE = double.Parse(m_data["ENRMY_BOSS_KILL_MANA_RATE"]);
        HELLMODE_REWARD_RATE = double.Parse(m_data["HELLMODE_REWARD_RATE"]);

        BOSS_LEVEL_START = int.Parse(m_data["BOSS_LEVEL_START"]);
        BOSS_LEVEL_ADD = float.Parse(m_data["BOSS_LEVEL_ADD"]);
        BOSS_LEVEL_LIMIT = int.Parse(m_data["BOSS_LEVEL_LIMIT"]);

        HERO_LEVEL_START = int.Parse(m_data["HERO_LEVEL_START"]);
        HERO_LEVEL_ADD = float.Parse(m_data["HERO_LEVEL_ADD"]);
        HERO_LEVEL_LIMIT = int.Parse(m_data["HERO_LEVEL_LIMIT"]);
        HERO_TIME_LIMIT = float.Parse(m_data["HERO_TIME_LIMIT"]);

        HERO_REWARD_RUBY_START = double.Parse(m_data["HERO_REWARD_RUBY_START"]);
        HERO_REWARD_RUBY_ADD = double.Parse(m_data["HERO_REWARD_RUBY_ADD"]);

        CRITICAL_ADD = double.Parse(m_data["CRITICAL_ADD"]);
        CRITICAL_START = double.Parse(m_data["CRITICAL_START"]);

        SKILL_ADD = double.Parse(m_data["SKILL_ADD"]);
        SKILL_ADD_NEED_MANA = double.Parse(m_data["SKILL_ADD_NEED_MANA"]);
        SKILL_ADD_UPGRADE = double.Parse(m_data["SKILL_ADD_UPGRADE"]);
        // The keys are 1-based, so the loop needs DEF_SKILL_SIZE consecutively numbered rows,
        // SKILL_1 up to SKILL_n, for each of the four kinds.
        for (int i = 0; i < GameDef.DEF_SKILL_SIZE; i++)
            SKILL_UPGRADE_START[i] = double.Parse(m_data["SKILL_"+(i+1)+"_UPGRADE_START"]);
        for (int i = 0; i < GameDef.DEF_SKILL_SIZE; i++)
            SKILL_POWER_START[i] = double.Parse(m_data["SKILL_" + (i + 1) + "_POWER_START"]);
        for (int i = 0; i < GameDef.DEF_SKILL_SIZE; i++)
            SKILL_OPEN_PRICE[i] = double.Parse(m_data["SKILL_" + (i + 1) + "_OPEN_PRICE"]);
        for (int i = 0; i < GameDef.DEF_SKILL_SIZE; i++)
            SKILL_WEIGHT[i] = double.Parse(m_data["SKILL_" + (i + 1) + "_WEIGHT"]);

        for (int i = 0; i < GameDef.DEF_ITEM_SIZE; i++)
            ITEM_OPEN_PRICE[i] = double.Parse(m_data["ITEM_"+(i+1)+"_OPEN_PRICE"]);
        for (int i = 0; i < GameDef.DEF_MAGIC_BOOK_SIZE; i++)
            MAGIC_BOOK_OPEN_PRICE[i] = double.Parse(m_data["MAGIC_BOOK_" + (i + 1) + "_OPEN_PRICE"]);
        for (int i = 0; i < GameDef.DEF_ITEM_SIZE; i++)
            ITEM_EFFECT_START[i] = double.Parse(m_data["ITEM_"+(i+1).ToString()+"_EFFECT_START"]);
        for (int i = 0; i < GameDef.DEF_ITEM_SIZE; i++)
            ITEM_EFFECT_ADD[i] = double.Parse(m_data["ITEM_"+ (i + 1).ToString()+"_EFFECT_ADD"]);
        for (int i = 0; i < GameDef.DEF_MAGIC_BOOK_SIZE; i++)
            MAGIC_BOOK_EFFECT_START[i] = double.Parse(m_data["MAGIC_BOOK_" + (i + 1).ToString() + "_EFFECT_START"]);
        for (int i = 0; i < GameDef.DEF_MAGIC_BOOK_SIZE; i++)
            MAGIC_BOOK_EFFECT_ADD[i] = double.Parse(m_data["MAGIC_BOOK_" + (i + 1).ToString() + "_EFFECT_ADD"]);
        for (int i = 0; i < GameDef.DEF_MAGIC_BOOK_SIZE; i++)
            MAGIC_BOOK_POWER_START[i] = double.Parse(m_data["MAGIC_BOOK_" + (i + 1).ToString() + "_POWER_START"]);
        for (int i = 0; i < GameDef.DEF_MAGIC_BOOK_SIZE; i++)
            MAGIC_BOOK_POWER_ADD[i] = double.Parse(m_data["MAGIC_BOOK_" + (i + 1).ToString() + "_POWER_ADD"]);

        ITEM_UPGRADE_PRICE = double.Parse(m_data["ITEM_UPGRADE_PRICE"]);
        ITEM_UPGRADE_ADD = double.Parse(m_data["ITEM_UPGRADE_ADD"]);

        MAGIC_BOOK_UPGRADE_PRICE = double.Parse(m_data["MAGIC_BOOK_UPGRADE_PRICE"]);
        MAGIC_BOOK_UPGRADE_ADD = double.Parse(m_data["MAGIC_BOOK_UPGRADE_ADD"]);

        // Dragon, hero and devil shop values are parsed as int, so those cells must hold whole
        // numbers. Their effect getters also work in integer arithmetic before widening the
        // result.
        for (int i = 0; i < GameDef.DEF_DRAGON_STONE_MAX; i++)
            DRAGON_ITEM_OPEN_PRICE[i] = int.Parse(m_data["DRAGON_ITEM_" + (i + 1) + "_OPEN_PRICE"]);
        for (int i = 0; i < GameDef.DEF_DRAGON_STONE_MAX; i++)
            DRAGON_ITEM_EFFECT_START[i] = int.Parse(m_data["DRAGON_ITEM_" + (i + 1).ToString() + "_EFFECT_START"]);
        for (int i = 0; i < GameDef.DEF_DRAGON_STONE_MAX; i++)
            DRAGON_ITEM_EFFECT_ADD[i] = int.Parse(m_data["DRAGON_ITEM_" + (i + 1).ToString() + "_EFFECT_ADD"]);

        DRAGON_ITEM_UPGRADE_PRICE = int.Parse(m_data["DRAGON_ITEM_UPGRADE_PRICE"]);
        DRAGON_ITEM_UPGRADE_ADD = int.Parse(m_data["DRAGON_ITEM_UPGRADE_ADD"]);

        for (int i = 0; i < GameDef.DEF_ARENA_SHOP_MAX; i++)
            HERO_ITEM_OPEN_PRICE[i] = int.Parse(m_data["HERO_ITEM_" + (i + 1) + "_OPEN_PRICE"]);
        for (int i = 0; i < GameDef.DEF_ARENA_SHOP_MAX; i++)
            HERO_ITEM_EFFECT_START[i] = int.Parse(m_data["HERO_ITEM_" + (i + 1).ToString() + "_EFFECT_START"]);
        for (int i = 0; i < GameDef.DEF_ARENA_SHOP_MAX; i++)
            HERO_ITEM_EFFECT_ADD[i] = int.Parse(m_data["HERO_ITEM_" + (i + 1).ToString() + "_EFFECT_ADD"]);

        for (int i = 0; i < GameDef.DEF_DEVIL_SHOP_MAX; i++)
            DEVIL_ITEM_OPEN_PRICE[i] = int.Parse(m_data["DEVIL_ITEM_" + (i + 1) + "_OPEN_PRICE"]);
        for (int i = 0; i < GameDef.DEF_DEVIL_SHOP_MAX; i++)
            DEVIL_ITEM_EFFECT_START[i] = int.Parse(m_data["DEVIL_ITEM_" + (i + 1).ToString() + "_EFFECT_START"]);
        for (int i = 0; i < GameDef.DEF_DEVIL_SHOP_MAX; i++)
            DEVIL_ITEM_EFFECT_ADD[i] = int.Parse(m_data["DEVIL_ITEM_" + (i + 1).ToString() + "_EFFECT_ADD"]);


        HERO_ITEM_UPGRADE_ADD = double.Parse(m_data["HERO_ITEM_UPGRADE_ADD"]);
        HERO_ITEM_UPGRADE_ADD_NEW = double.Parse(m_data["HERO_ITEM_UPGRADE_ADD_NEW"]);

        DEVIL_ITEM_UPGRADE_ADD = double.Parse(m_data["DEVIL_ITEM_UPGRADE_ADD"]);

        COIN_GET_RATE_FROM_TREASURE = double.Parse(m_data["COIN_GET_RATE_FROM_TREASURE"]);

        ARENA_LEVEL_START = int.Parse(m_data["ARENA_LEVEL_START"]);
        ARENA_LEVEL_ADD = float.Parse(m_data["ARENA_LEVEL_ADD"]);
        ARENA_LEVEL_LIMIT = int.Parse(m_data["ARENA_LEVEL_LIMIT"]);
        ARENA_TIME_LIMIT = float.Parse(m_data["ARENA_TIME_LIMIT"]);

        ARENA_REWARD_RUBY_START = double.Parse(m_data["ARENA_REWARD_RUBY_START"]);
        ARENA_REWARD_RUBY_ADD = double.Parse(m_data["ARENA_REWARD_RUBY_ADD"]);

        BOSS_REWARD_RUBY_START = double.Parse(m_data["BOSS_REWARD_RUBY_START"]);
        BOSS_REWARD_RUBY_ADD = double.Parse(m_data["BOSS_REWARD_RUBY_ADD"]);
        BOSS_TIME_LIMIT = float.Parse(m_data["BOSS_TIME_LIMIT"]);

        // This test override must stay after the two time limits are parsed, or the sheet values
        // would replace the 15.
        if (GameDef.DEF_TEST_AD_SHORT) {
            ARENA_TIME_LIMIT = 15;
            BOSS_TIME_LIMIT = 15;
        }

        INFO_LV_UP_RUBY_START = double.Parse(m_data["INFO_LV_UP_RUBY_START"]);
        INFO_LV_UP_RUBY_ADD = double.Parse(m_data["INFO_LV_UP_RUBY_ADD"]);

        // Keys ACHIEVEMENT_DATA_1 to ACHIEVEMENT_DATA_n fill indices 0 to n - 1, where n is
        // DEF_ACHIEVEMNET_MAX.
        for (int i = 0; i < GameDef.DEF_ACHIEVEMNET_MAX; i++)
            ACHIEVEMENT_DATA[i] = double.Parse(m_data["ACHIEVEMENT_DATA_" + (i + 1)]);

        ACHIEVEMENT_REWARD_RUBY = double.Parse(m_data["ACHIEVEMENT_REWARD_RUBY"]);
        ACHIEVEMENT_NEXT_ADD = double.Parse(m_data["ACHIEVEMENT_NEXT_ADD"]);

        AD_LIMIT_TIME = float.Parse(m_data["AD_LIMIT_TIME"]);

        RANDOM_RUBY_START = int.Parse(m_data["RANDOM_RUBY_START"]);
        RANDOM_RUBY_ADD = int.Parse(m_data["RANDOM_RUBY_ADD"]);
        CultureInfo.CurrentCulture = culture;



    }

    /// <summary>
    /// The result is the same UNIT_CNT for every stage, and the stage argument does not change it.
    /// </summary>
    public int getUnitCnt(int stage) {
        return UNIT_CNT;
    }

    /// <summary>
    /// Each setter writes one index of a paired min/max array. An index at or past the array size
    /// throws IndexOutOfRangeException, and calling a setter before Awake allocates the arrays hits
    /// null.
    /// </summary>
    public void setStoneData(int i, float min, float max) {
        STONE_MIN[i] = min;
        STONE_MAX[i] = max;
    }

    public void setManaData(int i, float min, float max) {
        MANA_MIN[i] = min;
        MANA_MAX[i] = max;
    }

    public void setSoulData(int i, float min, float max) {
        SOUL_MIN[i] = min;
        SOUL_MAX[i] = max;
    }

    public void setBossNickData(int i, int min, int max) {
        BOSS_NICK_MIN[i] = min;
        BOSS_NICK_MAX[i] = max;
    }

    public void setSoulNickData(int i, int min, int max) {
        SOUL_NICK_MIN[i] = min;
        SOUL_NICK_MAX[i] = max;
    }

    public void setManaNickData(int i, int min, int max) {
        MANA_NICK_MIN[i] = min;
        MANA_NICK_MAX[i] = max;
    }

    // 다음 레벨 까지 요구량은?
    public double getNextExp(int lv) {
        // The requirement is geometric in the level. With a start of 100 and a factor of 1.1,
        // level 0 needs 100 and level 2 needs 121.
        double exp = EXP_NEXT_LV_START * System.Math.Pow(EXP_NEXT_LV_ADD, lv);

        return exp;
    }

    // Stage 해당 스테이즈 까지 획득한 exp는?
    public double getExpByStage(int stage) {
        double exp = 0;

        // Each later branch multiplies the full power of every earlier segment by the current
        // factor raised to the number of stages past its start, so the curve has no jump at a
        // breakpoint.
        const int point1 = 80000;
        const int point2 = 120000;
        const int point3 = 150000;
        const int point4 = 220000;

        // Up to changeBalanceStage the value is 2 * EXP_GET_STAGE^(stage - 1), so stage 1 gives
        // exactly 2 whatever the factor.
        if (stage <= changeBalanceStage) {
            exp = 2 * System.Math.Pow(EXP_GET_STAGE, stage-1);
        } else if(stage <= point1) {
            exp = 2 * System.Math.Pow(EXP_GET_STAGE, changeBalanceStage - 1);
            exp *= System.Math.Pow(EXP_GET_STAGE_S, (stage - changeBalanceStage));
        } else if(stage <= point2) {
            exp = 2 * System.Math.Pow(EXP_GET_STAGE, changeBalanceStage - 1);
            exp *= System.Math.Pow(EXP_GET_STAGE_S, (point1 - changeBalanceStage));
            exp *= System.Math.Pow(EXP_GET_STAGE_SS, (stage - point1));
        } else if (stage <= point3) {
            exp = 2 * System.Math.Pow(EXP_GET_STAGE, changeBalanceStage - 1);
            exp *= System.Math.Pow(EXP_GET_STAGE_S, (point1 - changeBalanceStage));
            exp *= System.Math.Pow(EXP_GET_STAGE_SS, (point2-point1));
            exp *= System.Math.Pow(EXP_GET_STAGE_SSS, (stage - point2));            
        } else if (stage <= point4) {
            // From point3 to point4 the per-stage factor applied is EXP_GET_STAGE_SS. Past point4
            // it is EXP_GET_STAGE_SSS, as the last multiplication of the final branch shows.
            exp = 2 * System.Math.Pow(EXP_GET_STAGE, changeBalanceStage - 1);
            exp *= System.Math.Pow(EXP_GET_STAGE_S, (point1 - changeBalanceStage));
            exp *= System.Math.Pow(EXP_GET_STAGE_SS, (point2 - point1));
            exp *= System.Math.Pow(EXP_GET_STAGE_SSS, (point3 - point2));
            exp *= System.Math.Pow(EXP_GET_STAGE_SS, (stage - point3));
        } else {
            exp = 2 * System.Math.Pow(EXP_GET_STAGE, changeBalanceStage - 1);
            exp *= System.Math.Pow(EXP_GET_STAGE_S, (point1 - changeBalanceStage));
            exp *= System.Math.Pow(EXP_GET_STAGE_SS, (point2 - point1));
            exp *= System.Math.Pow(EXP_GET_STAGE_SSS, (point3 - point2));
            exp *= System.Math.Pow(EXP_GET_STAGE_SS, (point4 - point3));
            exp *= System.Math.Pow(EXP_GET_STAGE_SSS, (stage - point4));
        }
        
        return exp;
    }

    // Stage 해당 스테이즈 까지 획득한 Coin 은?
    public double getCoinByStage(int stage) {
        double coin = 0;

        // Coin is the stage exp times the sheet rate, cut toward zero. Exp 2 with a rate of 1.75
        // gives 3.5, which is returned as 3.
        coin = System.Math.Truncate(getExpByStage(stage) * EXP_GET_COIN_FROM_EXP_RATE);

        return coin;
    }

    // 보스 도전시 루비 지급량
    public double getRubyByTreasure(GameDef.GameType gameType, int stage) {
        double ruby = 0;

        // Normal mode draws between the two ruby bounds, arena and boss grow geometrically with
        // the saved counters, hero grows linearly, and any other game type leaves 0. The stage
        // argument does not enter the result.
        if (gameType == GameDef.GameType.GameType_Normal)      ruby = GameManager.range(RUBY_GET_MIN, RUBY_GET_MAX);        
        else if(gameType == GameDef.GameType.GameType_Arena) ruby = ARENA_REWARD_RUBY_START * System.Math.Pow(ARENA_REWARD_RUBY_ADD, DataManager.cur.arenaCur);
        else if(gameType == GameDef.GameType.GameType_Boss) ruby = BOSS_REWARD_RUBY_START * System.Math.Pow(BOSS_REWARD_RUBY_ADD, DataManager.cur.bossCur);
        else if(gameType == GameDef.GameType.GameType_Hero) ruby = HERO_REWARD_RUBY_START + HERO_REWARD_RUBY_ADD * DataManager.cur.heroCur;

        // The hell multiplier applies on top of whatever the type produced. An arena reward of 40
        // with a rate of 1.5 becomes 60.
        if(GameManager.gameMode == GameDef.GameMode.GameMode_Hell) ruby *= HELLMODE_REWARD_RATE;

        return ruby;
    }

    // 보스 도전시 코인 지급량
    public double getCoinByTreasure(int stage) {
        // Treasure coin is a sheet share of getCoinByStage, so it inherits that method's
        // truncation before the share is applied.
        double coin = COIN_GET_RATE_FROM_TREASURE * getCoinByStage(stage);

        return coin;
    }

    public double getMPBySkill(int skill) {
        // Looks up the player's current level of that skill and passes it to the two-argument
        // form.
        int lvSkill = Singleton<DataManager>.instance.getSkillLv(skill);
        return getMPBySkill(skill, lvSkill);

    }

    public double getMPBySkill(int skill, int lvSkill) {
        // The level part of the cost comes from the player level in DataManager.cur, not from any
        // argument. The skill part comes from lvSkill.
        int lv = DataManager.cur.lv;

        double retMp = 0;

        // The cost is piecewise geometric. For level 4000, between changeBalanceLv and
        // changeBalanceLv2, it is MANA_NEED_FOR_FIRE * skill start * ADD^3850 * ADD_S^150. Each
        // later branch repeats the full products of the earlier segments before applying its own
        // factor.
        if (lv <= changeBalanceLv) {
            retMp = MANA_NEED_FOR_FIRE * getSkillStart(skill) * System.Math.Pow(NEED_MANA_FOR_POWER_ADD, lv);
        } else if (lv <= changeBalanceLv2) {
            retMp = MANA_NEED_FOR_FIRE * getSkillStart(skill) * System.Math.Pow(NEED_MANA_FOR_POWER_ADD, changeBalanceLv);
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_S, (lv - changeBalanceLv));
        }
        else if (lv <= changeBalanceLv3) {
            retMp = MANA_NEED_FOR_FIRE * getSkillStart(skill) * System.Math.Pow(NEED_MANA_FOR_POWER_ADD, changeBalanceLv);
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_S, (changeBalanceLv2 - changeBalanceLv));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SS, (lv-changeBalanceLv2));
        }
        else if (lv <= changeBalanceLv4) {
            retMp = MANA_NEED_FOR_FIRE * getSkillStart(skill) * System.Math.Pow(NEED_MANA_FOR_POWER_ADD, changeBalanceLv);
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_S, (changeBalanceLv2 - changeBalanceLv));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SS, (changeBalanceLv3 - changeBalanceLv2));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SSS, (lv - changeBalanceLv3));
        }
        else if (lv <= changeBalanceLv5) {
            retMp = MANA_NEED_FOR_FIRE * getSkillStart(skill) * System.Math.Pow(NEED_MANA_FOR_POWER_ADD, changeBalanceLv);
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_S, (changeBalanceLv2 - changeBalanceLv));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SS, (changeBalanceLv3 - changeBalanceLv2));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SSS, (changeBalanceLv4 - changeBalanceLv3));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SSSS, (lv - changeBalanceLv4));
        }
        else if (lv <= changeBalanceLv6) {
            retMp = MANA_NEED_FOR_FIRE * getSkillStart(skill) * System.Math.Pow(NEED_MANA_FOR_POWER_ADD, changeBalanceLv);
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_S, (changeBalanceLv2 - changeBalanceLv));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SS, (changeBalanceLv3 - changeBalanceLv2));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SSS, (changeBalanceLv4 - changeBalanceLv3));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SSSS, (changeBalanceLv5 - changeBalanceLv4));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SSSSS, (lv - changeBalanceLv5));
        }
        else {
            // Past changeBalanceLv6, each level above it is multiplied by
            // NEED_MANA_FOR_POWER_ADD_SSS.
            retMp = MANA_NEED_FOR_FIRE * getSkillStart(skill) * System.Math.Pow(NEED_MANA_FOR_POWER_ADD, changeBalanceLv);
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_S, (changeBalanceLv2 - changeBalanceLv));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SS, (changeBalanceLv3 - changeBalanceLv2));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SSS, (changeBalanceLv4 - changeBalanceLv3));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SSSS, (changeBalanceLv5 - changeBalanceLv4));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SSSSS, (changeBalanceLv6 - changeBalanceLv5));
            retMp *= System.Math.Pow(NEED_MANA_FOR_POWER_ADD_SSS, (lv - changeBalanceLv6));
        }

        double retValue = 0;

        // At skill level 1 the cost is the level cost times the skill weight alone, and each
        // further level multiplies by SKILL_ADD_NEED_MANA. A level of 0 gives an exponent of -1,
        // which divides by the factor once.
        int lvSteps = lvSkill - 1;
        retValue = retMp * SKILL_WEIGHT[skill] * System.Math.Pow(SKILL_ADD_NEED_MANA, lvSteps);

        // The two mana item slots and one hero item give percent reductions, and only positive
        // values are applied.
        double itemValue = DataManager.getManaMana(0) + DataManager.getManaMana(1);

        double heroValue = getHeroItemAddSkillNeedMana();

        // The reductions compound rather than add. A cost of 1000 with 10 and 20 percent becomes
        // 900 and then 720, not 700.
        if(itemValue > 0) {
            retValue -= retValue * (itemValue / 100d);
        }

        if (heroValue > 0) {
            retValue -= retValue * (heroValue / 100d);
        }

        return retValue;
    }

    // 미사일 스피드
    public float getMissileSpeed(GameDef.MissileType type) {
        // Missile types not listed keep the default speed of 5.5.
        float speed = 5.5f;

        if (type == GameDef.MissileType.MissileType_02) speed = 10.5f;
        else if (type == GameDef.MissileType.MissileType_03) speed = 7.5f;
        else if (type == GameDef.MissileType.MissileType_05) speed = 2.2f;
        else if (type == GameDef.MissileType.MissileType_06) speed = 10f;
        else if (type == GameDef.MissileType.MissileType_08) speed = 3.6f;

        return speed;
    }

    // 꼬리 최소 시간
    public float getMissileTailMin(GameDef.MissileType type) {
        if (type == GameDef.MissileType.MissileType_08) return 0.2f;
        else if (type == GameDef.MissileType.MissileType_10) return 0.1f;

        return 0.07f;
    }

    // 꼬리 최대 시간
    public float getMissileTailMax(GameDef.MissileType type) {
        if (type == GameDef.MissileType.MissileType_10) return 0.4f;
        else if (type == GameDef.MissileType.MissileType_08) return 0.2f;

        return 0.12f;
    }

    // 꼬리 생성 간격
    public float getMissileTailTime(GameDef.MissileType type) {
        // Type 10 gives a tail interval drawn from 0.1 to 0.4, type 08 a fixed 0.2, and every
        // other type from 0.07 to 0.12.
        float min = getMissileTailMin(type);
        float max = getMissileTailMax(type);

        return UnityEngine.Random.Range(min, max);
    }

    // 대미지를 발생 하는 시간의 최대치
    public float getMissileDamageTimeMax(GameDef.MissileType type) {
        // The value is fixed for every missile type, and the type argument is not read. The same
        // holds for the damage interval and life time getters below.
        return 4;
    }

    // 대미지 발생 시간 간격
    public float getMissileDamageTimeTerm(GameDef.MissileType type) {
        return 1;
    }

    // 미사일 생존 기간
    public float getMissileLifeTime(GameDef.MissileType type) {
        return 4.3f;
    }

    // 대미지 공격 범위
    public float getMissileAttackRange(GameDef.MissileType type) {
        // Types that match no test keep 0.5. MissileType_10 gets 50, far above the rest.
        float range = .5f;

        if (type == GameDef.MissileType.MissileType_02) range = 1.6f;
        else if (type == GameDef.MissileType.MissileType_03) range = 1f;
        else if (type == GameDef.MissileType.MissileType_04) range = 1.8f;
        else if (type == GameDef.MissileType.MissileType_07) range = 1f;
        else if (type == GameDef.MissileType.MissileType_08) range = 1.7f;
        else if (type == GameDef.MissileType.MissileType_09
            || type == GameDef.MissileType.MagicMissile_03) range = 1.1f;
        else if (type == GameDef.MissileType.MissileType_10)
            range = 50;

        else if (type == GameDef.MissileType.MagicMissile_02) range = 1.4f;
        else if (type == GameDef.MissileType.MagicMissile_03) range = 1.1f;
        else if (type == GameDef.MissileType.MagicMissile_04) range = 1f;
        else if (type == GameDef.MissileType.MagicMissile_05) range = 1f;

        // MagicMissile_02 doubles its range when a roll from GameManager.range(0, 1000) is at or
        // below GameDef.DEF_MAGICBOOK_RATE. A new roll is drawn on every call, so two calls for
        // the same type can differ.
        if(type == GameDef.MissileType.MagicMissile_02 && GameManager.range(0, 1000) <= GameDef.DEF_MAGICBOOK_RATE) {
            range *= 2f;
        }

        return range;
    }

    // 유저 레벨 파워
    public double getPowerByLv(int lv) {
        double power = 0;

        // The curve has two segments. Level 3900 gives POWER_START * POWER_ADD^3850 *
        // POWER_ADD_S^50.
        if (lv <= changeBalanceLv) {
            power = POWER_START * System.Math.Pow(POWER_ADD, lv);
        } else {
            power = POWER_START * System.Math.Pow(POWER_ADD, changeBalanceLv);
            power *= System.Math.Pow(POWER_ADD_S, (lv - changeBalanceLv));
        }
        
        return power;
    }

    // 무기 파워
    public double getWeaponPowerByLv(int lv) {
        // Weapon level 0 returns WEAPON_POWER_START exactly, since any factor to the power 0 is 1.
        double power = WEAPON_POWER_START * System.Math.Pow(WEAPON_POWER_ADD, lv);

        return power;
    }

    // 무기 마나
    public double getWeaponManaByLv(int lv) {
        double power = WEAPON_MANA_START * System.Math.Pow(WEAPON_MANA_ADD, lv);

        return power;
    }

    // 무기 강화 코인
    public double getWeaponUpgradeNeedCoinByLv(int lv) {
        // Coin and ruby upgrade costs grow geometrically with the weapon level and start at their
        // START values at level 0.
        double coin = WEPON_UPGRADE_COIN_START * System.Math.Pow(WEPON_UPGRADE_COIN_ADD, lv);

        return coin;
    }

    // 무기 강화 루비
    public double getWeaponUpgradeNeedRubyByLv(int lv) {
        double ruby = WEPON_UPGRADE_RUBY_START * System.Math.Pow(WEPON_UPGRADE_RUBY_ADD, lv);

        return ruby;
    }

    // 요거 스킬 구매 합니다~
    public double getSkillUpgradePrice(int type, int lv) {
        // Level 1 costs SKILL_UPGRADE_START[type], and each level above multiplies by
        // SKILL_ADD_UPGRADE. type indexes the skill arrays and must be below DEF_SKILL_SIZE.
        double coin = SKILL_UPGRADE_START[type] * System.Math.Pow(SKILL_ADD_UPGRADE, lv-1);

        return coin;
    }

    // 유저 레벨 Mana
    public double getManaByLv(int lv) {
        double mana = 0;
        // This has the same two-segment shape as getPowerByLv, with MANA_LV_ADD up to
        // changeBalanceLv and MANA_LV_ADD_S beyond it.
        if(lv <= changeBalanceLv) {
            mana = MANA_LV_START * System.Math.Pow(MANA_LV_ADD, lv);
        } else {
            mana = MANA_LV_START * System.Math.Pow(MANA_LV_ADD, changeBalanceLv);
            mana *= System.Math.Pow(MANA_LV_ADD_S, (lv - changeBalanceLv));
        }

        return mana;
    }

    // 유저 Mana
    public double getManaTotal() {
        double retTotal = 0;

        // Reads the player and weapon levels from DataManager.cur, then gathers the flat and
        // percent parts from the item, weapon, dragon, hero and magic book getters.
        int lv = DataManager.cur.lv;
        int weaponLv = DataManager.cur.lvWeapon;

        double itemMana = LevelManager.instance.getItemAddMana();
        double weaponMana = LevelManager.instance.getWeaponManaByLv(weaponLv);
        double dragonMana = LevelManager.instance.getDragonItemAddMana();
        double itemManaRate = LevelManager.instance.getItemAddManaRate();
        double heroMana = LevelManager.instance.getHeroItemAddMana();
        double magigBookMana = LevelManager.instance.getMagicBookAddMana();

        // Only level mana, flat item mana and weapon mana form the base, and every other part
        // below is a percent of that base.
        retTotal = getManaByLv(lv) + itemMana + weaponMana;

        // Stone mana adds the three stone slots, the boss-win title points and the devil stone
        // dragon-power value.
        double maneStoneMana = DataManager.getStoneMana(0) + DataManager.getStoneMana(1) + DataManager.getStoneMana(2);

        maneStoneMana += Singleton<LevelManager>.instance.getTitleAddDragonStone();

        // 20180307 신비의 신비석 적용
        maneStoneMana += Singleton<LevelManager>.instance.getDevilStoneAddDragonStone();

        // The revenge percent is heroMax * REVENGE_POWER_ADD plus whole days of play time plus the
        // devil stone revenge value. A heroMax of 2 with 3 days and no stones gives 63.
        double revengeValue = DataManager.cur.heroMax * REVENGE_POWER_ADD + Singleton<LevelManager>.instance.getTitleAddRevengePower() + Singleton<LevelManager>.instance.getDevilStoneAddRevengePower();

        // The whole percent sum applies only while stone mana is above 0. A base of 1000 with
        // stone 20, revenge 30 and nothing else gives 1000 + 1000 * 50 / 100 = 1500.
        if (maneStoneMana > 0) {
            retTotal += retTotal * (maneStoneMana + revengeValue + dragonMana + heroMana + itemManaRate + magigBookMana) / 100;
        }

        return retTotal;
    }

    // 크리티컬 계산하는 식
    public double getCriticalByLv(int lv) {
        // The value is linear with no base term, so level 0 gives 0 and level 10 gives 10 *
        // CRITICAL_ADD.
        return lv * CRITICAL_ADD;
    }

    // 아템 - 대미지
    public double getItemAddDamage(int i, int lv) {
        // Item 2 counts double its level and every other item counts its level, so item 2 at level
        // 5 gives 10.
        if(i ==2) return lv * 2;

        return lv;
    }

    // 무기 - 대미지
    public double getWeaponAddDamage(int lv) {
        // The table is keyed by lv + 1, so weapon level 7 reads entry 8 and gives 2. Weapon levels
        // below 7 or above 52 give 0.
        int level = lv + 1;
        double damage = 0;

        if (level == 8) damage = 2;
        else if (level == 9) damage = 5;
        else if (level == 10) damage = 8;
        else if (level == 11) damage = 12;
        else if (level == 12) damage = 16;
        else if (level == 13) damage = 20;
        else if (level == 14) damage = 24;
        else if (level == 15) damage = 30;
        else if (level == 16) damage = 35;
        else if (level == 17) damage = 42;
        else if (level == 18) damage = 50;
        else if (level == 19) damage = 60;
        else if (level == 20) damage = 75;
        else if (level == 21) damage = 100;
        else if (level == 22) damage = 130;
        else if (level == 23) damage = 170;
        else if (level == 24) damage = 220;
        else if (level == 25) damage = 300;
        else if (level == 26) damage = 400;
        else if (level == 27) damage = 500;
        else if (level == 28) damage = 600;
        else if (level == 29) damage = 700;
        else if (level == 30) damage = 800;
        else if (level == 31) damage = 900;
        else if (level == 32) damage = 1000;
        else if (level == 33) damage = 1100;
        else if (level == 34) damage = 1200;
        else if (level == 35) damage = 1300;
        else if (level == 36) damage = 1400;
        else if (level == 37) damage = 1500;
        else if (level == 38) damage = 1600;
        else if (level == 39) damage = 1700;
        else if (level == 40) damage = 1800;
        else if (level == 41) damage = 1900;
        else if (level == 42) damage = 2000;
        else if (level == 43) damage = 2100;
        else if (level == 44) damage = 2200;
        else if (level == 45) damage = 2300;
        else if (level == 46) damage = 2400;
        else if (level == 47) damage = 2500;
        else if (level == 48) damage = 2600;
        else if (level == 49) damage = 2700;
        else if (level == 50) damage = 2800;
        else if (level == 51) damage = 2900;
        else if (level == 52) damage = 3000;
        else if (level == 53) damage = 3100;

        return damage;
    }

    // 적 HP
    public double getEnermyNorHP(int stage) {
        double hp = 0;

        // The curve has three breakpoints: 2000, 2700 and changeBalanceStage. Each segment
        // continues from the product of the segments before it.
        const int point1 = 2000;
        const int point2 = 2700;

        int p1 = changeBalanceStage;

        if (stage <= point1) {
            hp = ENERMY_HP_START * System.Math.Pow(ENERMY_HP_ADD, stage);
        } else if (stage <= point2) {
            hp = ENERMY_HP_START * System.Math.Pow(ENERMY_HP_ADD, point1);
            hp *= System.Math.Pow(ENERMY_HP_ADD_S, (stage - point1));
        }else if(stage <= p1) {
            hp = ENERMY_HP_START * System.Math.Pow(ENERMY_HP_ADD, point1);
            hp *= System.Math.Pow(ENERMY_HP_ADD_S, (point2 - point1));
            hp *= System.Math.Pow(ENERMY_HP_ADD_SS, (stage - point2));
        } else {
            hp = ENERMY_HP_START * System.Math.Pow(ENERMY_HP_ADD, point1);
            hp *= System.Math.Pow(ENERMY_HP_ADD_S, (point2 - point1));
            hp *= System.Math.Pow(ENERMY_HP_ADD_SS, (p1 - point2));
            // Past changeBalanceStage, ENERMY_HP_ADD_SSS applies once for each further stage.
            hp *= System.Math.Pow(ENERMY_HP_ADD_SSS, (stage - p1));
        }

        // 빠른 진행 테스트를 위해 일반몹 강화
        if (stage < 50) hp *= 2.7f; // 원래 2.4
        else if (stage < 150) hp *= 2.4f;    // 원래 2.1
        else if (stage < 300) hp *= 2; // 원래 1.8
        else if (stage < 500) hp *= 1.5f;  // 원래 1.4
        else if (stage < 800) hp *= 1.2f; // 원래 1.1
        else if (stage < 900) hp *= 1.1f; // 원래 1
        else if (stage < 1000) hp *= 0.9f; // 원래 0.9
        else if (stage < 1400) hp *= 0.75f; // 원래 0.7
        else if (stage <= 1800) hp *= 0.72f;    // 원래 0.65

        else if (stage > 50000) hp *= 1f;
        else if (stage > 45000) hp *= 0.9f;
        else if (stage > 40000) hp *= 0.8f;
        else if (stage > 30000) hp *= 0.7f;
        else if (stage > 25000) hp *= 0.65f;
        else if (stage > 20000) hp *= 0.55f;
        else if (stage > 15000) hp *= 0.5f;
        else if (stage > 9000) hp *= 0.37f;
        else if (stage > 8500) hp *= 0.39f;
        else if (stage > 8000) hp *= 0.42f;
        else if (stage > 7500) hp *= 0.45f;
        else if (stage > 6500) hp *= 0.48f;
        else if (stage > 5500) hp *= 0.51f;
        else if (stage > 4500) hp *= 0.54f;
        else if (stage > 3400) hp *= 0.57f;
        else if (stage > 2800) hp *= 0.6f;
        else if (stage > 2500) hp *= 0.63f;
        else if (stage > 2100) hp *= 0.66f;
        else if (stage > 1800) hp *= 0.69f;

        // The multiplier chain above takes the first test that matches, in order. Stages up to
        // 1800 are caught by the rising '<' tests and later stages by the falling '>' tests, so
        // stage 3000 gets 0.6 and stage 10000 gets 0.37. The test flag then forces the HP to 1.
        if (GameDef.DEF_TEST_BOSS_WEAK) hp = 1;
        return hp;
    }

    // 적 HP
    public double getEnermyHP(int stage) {
        double hp = 0;

        // The first two segments are the same as in getEnermyNorHP, with no multiplier chain
        // afterwards. Past 2700 every stage uses ENERMY_HP_ADD_SS. Arena, dragon and hero HP all
        // call this with a derived stage.
        const int point1 = 2000;
        const int point2 = 2700;

        if (stage <= point1) {
            hp = ENERMY_HP_START * System.Math.Pow(ENERMY_HP_ADD, stage);
        }
        else if (stage <= point2) {
            hp = ENERMY_HP_START * System.Math.Pow(ENERMY_HP_ADD, point1);
            hp *= System.Math.Pow(ENERMY_HP_ADD_S, (stage - point1));
        } else {
            hp = ENERMY_HP_START * System.Math.Pow(ENERMY_HP_ADD, point1);
            hp *= System.Math.Pow(ENERMY_HP_ADD_S, (point2 - point1));
            hp *= System.Math.Pow(ENERMY_HP_ADD_SS, (stage - point2));
        }
        
        if (GameDef.DEF_TEST_BOSS_WEAK) hp = 1;
        return hp;
    }

    // 아레나 HP
    public double getArenaHP(int stage) {
        // The arena stage is ARENA_LEVEL_START * ARENA_LEVEL_ADD^arenaCur, cut to int. A start of
        // 100, a factor of 1.5 and arenaCur 2 give 225, and the HP is that of stage 225. The stage
        // argument is not read.
        int lvHp = (int)(LevelManager.instance.ARENA_LEVEL_START * System.Math.Pow(LevelManager.instance.ARENA_LEVEL_ADD, DataManager.cur.arenaCur));
        double hp = getEnermyHP(lvHp);
        if (GameDef.DEF_TEST_BOSS_WEAK) hp = 1;
        return hp;
    }

    // 광고후 루비지급량
    public double getRandomRubyByLv() {
        // lv / 100 is integer division, so the reward steps every 100 levels. The if chain below
        // assigns ruby in every case, using the first band the level exceeds from the top: level
        // 2500 gives RANDOM_RUBY_START + 25 * RANDOM_RUBY_ADD * 10.
        double ruby = RANDOM_RUBY_START + (DataManager.cur.lv / 100) * RANDOM_RUBY_ADD;
        if (DataManager.cur.lv > 5000) ruby = RANDOM_RUBY_START + (DataManager.cur.lv / 100) * RANDOM_RUBY_ADD * 21;
        else if (DataManager.cur.lv > 4000) ruby = RANDOM_RUBY_START + (DataManager.cur.lv / 100) * RANDOM_RUBY_ADD * 18;
        else if (DataManager.cur.lv > 3000) ruby = RANDOM_RUBY_START + (DataManager.cur.lv / 100) * RANDOM_RUBY_ADD * 14;
        else if (DataManager.cur.lv > 2000) ruby = RANDOM_RUBY_START + (DataManager.cur.lv / 100) * RANDOM_RUBY_ADD * 10;
        else if (DataManager.cur.lv > 1200) ruby = RANDOM_RUBY_START + (DataManager.cur.lv / 100) * RANDOM_RUBY_ADD * 7;
        else if (DataManager.cur.lv > 900) ruby = RANDOM_RUBY_START + (DataManager.cur.lv / 100) * RANDOM_RUBY_ADD * 5;
        else if (DataManager.cur.lv > 500) ruby = RANDOM_RUBY_START + (DataManager.cur.lv / 100) * RANDOM_RUBY_ADD * 3;
        else ruby = RANDOM_RUBY_START + (DataManager.cur.lv / 100) * RANDOM_RUBY_ADD;

        return ruby;
    }

    // 보스 HP
    public double getDragonHP(int stage) {
        // The boss stage is BOSS_LEVEL_START * BOSS_LEVEL_ADD^bossCur, truncated to int and passed
        // to getEnermyHP.
        int lvHp = (int)(LevelManager.instance.BOSS_LEVEL_START * System.Math.Pow(LevelManager.instance.BOSS_LEVEL_ADD, DataManager.cur.bossCur));
        double hp = getEnermyHP(lvHp);
        if (GameDef.DEF_TEST_BOSS_WEAK) hp = 1;
        return hp;
    }

    // 에델 보스 HP
    public double getHeroHP(int stage) {
        int heroCur = DataManager.cur.heroCur;
        // In hell mode the exponent moves up by DEF_HERO_SIZE, so hero n in hell has the HP that
        // normal mode gives hero n + DEF_HERO_SIZE.
        if (GameManager.gameMode == GameDef.GameMode.GameMode_Hell) heroCur += GameDef.DEF_HERO_SIZE;
        int lvHp = (int)(LevelManager.instance.HERO_LEVEL_START * System.Math.Pow(LevelManager.instance.HERO_LEVEL_ADD, heroCur));
        double hp = getEnermyHP(lvHp);
        if (GameDef.DEF_TEST_BOSS_WEAK) hp = 1;
        return hp;
    }


    /// <summary>
    /// These accessors index their arrays directly, so an index outside the array size throws.
    /// </summary>
    public double getSkillStart(int type) {
        return SKILL_POWER_START[type];
    }
    public double getSkillOpenPrice(int type) {
        return SKILL_OPEN_PRICE[type];
    }
    public double getItemOpenPrice(int type) {
        return ITEM_OPEN_PRICE[type];
    }
    public double getMagicBookOpenPrice(int type) {
        return MAGIC_BOOK_OPEN_PRICE[type];
    }

    public int getDragonItemOpenPrice(int type) {
        return DRAGON_ITEM_OPEN_PRICE[type];
    }
    public int getHeroItemOpenPrice(int type) {
        return HERO_ITEM_OPEN_PRICE[type];
    }
    public int getDevilItemOpenPrice(int type) {
        return DEVIL_ITEM_OPEN_PRICE[type];
    }
    public double getInfoLvPrice(int lv) {
        // The price is the same start value for every level.
        return INFO_LV_UP_RUBY_START;
    }
    public double getSkillPower(int type, int lvSkill) {

        // 스킬 레벨은 무조건 최소가 1 이하이지 않음
        if (lvSkill < 1 ) lvSkill = 1;
        // After the clamp to 1, hero item levels and devil stone levels are added to the skill
        // level. The int casts drop fractions, so 2.9 adds 2.
        double heroSkillLvUp = LevelManager.instance.getHeroItemAddSkillLevelUp();
        if(lvSkill > 0 && heroSkillLvUp > 0) {
            lvSkill = lvSkill + (int)(heroSkillLvUp);
        }

        double devilStoneEffect = LevelManager.instance.getDevilStoneAddSkill();
        if (lvSkill > 0 && devilStoneEffect > 0) {
            lvSkill = lvSkill + (int)(devilStoneEffect);
        }

        // 20180322 파워 오픈시 다 증가
        if (DataManager.cur.timeOpenPowerFire > 0 ) {
            // While timeOpenPowerFire is positive, PowerOpen1 adds 15 levels and PowerOpen2 adds
            // 30, and other hero states add nothing. Skill level 3 with 2 hero levels in
            // PowerOpen1 becomes 20.
            if (DataManager.cur.heroState == (int)GameDef.HeroStateType.HeroStateType_PowerOpen1) {
                lvSkill = lvSkill + LevelManager.DEF_OPEN_POWER_PLUS_SKILL1;
            } else if (DataManager.cur.heroState == (int)GameDef.HeroStateType.HeroStateType_PowerOpen2) {
                lvSkill = lvSkill + LevelManager.DEF_OPEN_POWER_PLUS_SKILL2;
            }
        }
        
        double power = 0;

        // Level 1 gives the start power. Level 20 multiplies it by SKILL_ADD^19.
        int lvSteps = lvSkill - 1;

        // 20180205
        power = getSkillStart(type) * System.Math.Pow(SKILL_ADD, lvSteps);

        double heroValue = getHeroItemAddSkillDamage();
        double magicBookValue = getMagicBookAddSkillPower();
        // The hero and magic book percents compound. A power of 100 with 10 and 20 becomes 110 and
        // then 132.
        if (heroValue > 0) {
            power += power * heroValue / 100d;
        }

        if (magicBookValue > 0) {
            power += power * magicBookValue / 100d;
        }


        return power;
        
    }
    public double getTotalPower() {
        // The flat base is level power plus weapon power plus flat item power, all computed from
        // the current player data.
        int lv = DataManager.cur.lv;
        double power = Singleton<LevelManager>.instance.getPowerByLv(lv);


        int lvWeapon = DataManager.cur.lvWeapon;
        double powerWeapon = getWeaponPowerByLv(lvWeapon);
        double dragonValue = Singleton<LevelManager>.instance.getDragonItemAddPower();
        double weaponValue = Singleton<LevelManager>.instance.getWeaponAddDamage(lvWeapon);
        double heroValue = Singleton<LevelManager>.instance.getHeroItemAddPower();
        double itemPowerRateValue = Singleton<LevelManager>.instance.getItemAddPowerRate();
        double magicBookValue = Singleton<LevelManager>.instance.getMagicBookAddPower();
        double devilStoneValue = Singleton<LevelManager>.instance.getDevilStoneAddPower();


        double total = power + powerWeapon + getItemAddPower();

        //import day 20180218
        double stoneValue = DataManager.getStonePower(0) + DataManager.getStonePower(1) + DataManager.getStonePower(2);

        // The stone percent adds three stone slots, the boss-win title and devil stones. As in
        // getManaTotal, the percent sum applies only while this value is above 0.
        stoneValue += Singleton<LevelManager>.instance.getTitleAddDragonStone();

        // 20180307 신비의 신비석 적용
        stoneValue += Singleton<LevelManager>.instance.getDevilStoneAddDragonStone();

        double revengeValue = DataManager.cur.heroMax * REVENGE_POWER_ADD + Singleton<LevelManager>.instance.getTitleAddRevengePower() + Singleton<LevelManager>.instance.getDevilStoneAddRevengePower();

        if (stoneValue > 0) {
            // All the percents are summed and applied once, so they add rather than compound. A
            // base of 1000 with 20 stone and 10 dragon percent becomes 1300. The weapon damage
            // table value enters here as one of the percents.
            total += total * (stoneValue + revengeValue + dragonValue + heroValue + weaponValue + itemPowerRateValue + magicBookValue + devilStoneValue) / 100;
        }

        return total;
        
    }

    public double getMissileDamage(GameDef.MissileType type) {
       // import day 20180216
        double retValue = 0;
               
        // The total power is recomputed on every call, so damage follows any change to levels,
        // items or stones immediately.
        double totalPower = getTotalPower();

        // 궁극기면
        if (type >= GameDef.MissileType.MagicMissile_01 && type <= GameDef.MissileType.MagicMissile_05) {

            // Magic missiles take the skill part of their damage from the currently open skill in
            // DataManager.cur, not from the missile type.
            int skill = DataManager.cur.skillOpenCur;

            int lvSkill = Singleton<DataManager>.instance.getSkillLv(skill);
            retValue = totalPower * getSkillPower(skill, lvSkill);

            // The magic book index is the type's offset from MagicMissile_01, so MagicMissile_03
            // reads book 2. MagicMissile_01 to _05 must stay consecutive in the enum.
            int index = (int)type - (int)GameDef.MissileType.MagicMissile_01;
            int lvIndex = Singleton<DataManager>.instance.getMagicBookLv(index);

            double baseValue = Singleton<LevelManager>.instance.getMagicBookPower(index, lvIndex);

            // The book power acts as a percent of the skill damage, so 1000 with a book power of
            // 150 gives 1500.
            retValue = retValue * baseValue / 100;

            //import day 20180216
            if (skill == 3) retValue /= 4;
            else if (skill == 8) retValue /= 6;

            // MagicMissile_01 triples on its own roll against DEF_MAGICBOOK_RATE, drawn fresh on
            // each call.
            if (type == GameDef.MissileType.MagicMissile_01 && GameManager.range(0, 1000) <= GameDef.DEF_MAGICBOOK_RATE) {
                retValue *= 3;
            }


            double devilShopEffect = LevelManager.instance.getDevilShopAddMagicBookPower();
            if (devilShopEffect > 0) {
                // The devil shop percent applies last, after the skill divisors and the triple
                // roll.
                retValue += retValue * devilShopEffect / 100f;
            }
        } else {
            // 스킬이면
            int lvSkill = Singleton<DataManager>.instance.getSkillLv((int)type);
            // For ordinary missiles the type's integer value is used as the skill index, so those
            // enum values must match the skill numbering.
            retValue = totalPower * getSkillPower((int)type, lvSkill);
        }

        return retValue;
    }

    // 업적 최대치
    public double getAchievemnetMax(int i, int lv) {
        // The test flag makes every target 1. Otherwise 100 with a factor of 2 at lv 3 gives 800.
        if (GameDef.DEF_TEST_ACHIEVEMNET) return 1;
        return ACHIEVEMENT_DATA[i] * System.Math.Pow(ACHIEVEMENT_NEXT_ADD, lv);
    }

    // Game 보조 아템 강화할때 초기값은 0이었으므로 전부 아템과 연관된 계산은 아래같은 식을 탑니다.
    public double getItemAddPower() {
        double retValue = 0;

        // Only items 0 and 2 add flat power, each as START * ADD^(lv - 1). Level 1 adds START and
        // level 0 adds nothing.
        for (int i = 0; i < GameDef.DEF_ITEM_SIZE; i++) {
            int lv = Singleton<DataManager>.instance.getItemLv(i);
            if (lv > 0) {
                // import - day 20180214
                if (i == 0 || i == 2) {
                    double point = ITEM_EFFECT_ADD[i];
                    
                    retValue += ITEM_EFFECT_START[i] * System.Math.Pow(point, (lv-1));
                }
            }
        }

        return retValue;
    }

    // Game 보조 아템 효과
    public double getItemAddPowerRate() {
        double retValue = 0;

        // Items 0 and 2 give the power percent through getItemAddDamage. Item 0 at level 4 plus
        // item 2 at level 3 gives 4 + 6 = 10.
        for (int i = 0; i < GameDef.DEF_ITEM_SIZE; i++) {
            int lv = Singleton<DataManager>.instance.getItemLv(i);
            if (lv > 0) {
                // import - day 20180214
                if (i == 0 || i == 2) {
                    retValue += getItemAddDamage(i, lv);

                }
            }
        }

        return retValue;
    }

    // Game 보조 아템 - 마나 강화 기능
    public double getItemAddManaRate() {
        double retValue = 0;

        // Only item 1 feeds the mana percent, at one per level.
        for (int i = 0; i < GameDef.DEF_ITEM_SIZE; i++) {
            int lv = Singleton<DataManager>.instance.getItemLv(i);
            if (lv > 0) {
                // import - day 20180214
                if (i == 1) {
                    retValue += getItemAddDamage(i, lv);
                }
            }
        }

        return retValue;
    }

    // Game 보조 아템 -  마나 강화 기능
    public double getItemAddMana() {
        double retValue = 0;

        // Flat mana comes from items 0, 1 and 2 in the same geometric form as getItemAddPower, so
        // items 0 and 2 feed both power and mana.
        for (int i = 0; i < GameDef.DEF_ITEM_SIZE; i++) {
            int lv = Singleton<DataManager>.instance.getItemLv(i);
            if (lv > 0) {
                // import - day 20180214
                if (i == 0 || i == 1 || i == 2) {
                    retValue += ITEM_EFFECT_START[i] * System.Math.Pow(ITEM_EFFECT_ADD[i], (lv - 1));
                }
            }
        }

        return retValue;
    }

    // Game 보조 아템 - 마력 방어막 파워
    public double getItemAddMagicDefense() {
        double retValue = 0;

        // Item 5 is linear. A start of 5, an add of 2 and level 4 give 11.
        for (int i = 0; i < GameDef.DEF_ITEM_SIZE; i++) {
            int lv = Singleton<DataManager>.instance.getItemLv(i);
            if (lv > 0) {
                // import - day 20180214
                if (i == 5) {
                    retValue += ITEM_EFFECT_START[i] + ITEM_EFFECT_ADD[i] * (lv - 1);
                }
            }
        }

        return retValue;
    }

    /// <summary>
    /// Like most effect getters below, this reads one fixed slot and uses the linear form. Dragon
    /// slot 0 also feeds getDragonItemAddMana.
    /// </summary>
    public double getDragonItemAddPower() {
        double retValue = 0;

        int i = 0;
        int lv = Singleton<DataManager>.instance.getDragonItemLv(i);
        if (lv > 0) {
            retValue += DRAGON_ITEM_EFFECT_START[i] + DRAGON_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    /// <summary>
    /// Hero slot 0 feeds both the mana percent here and the power percent in getHeroItemAddPower,
    /// so one level change moves both.
    /// </summary>
    public double getHeroItemAddMana() {
        double retValue = 0;

        int i = 0;
        int lv = Singleton<DataManager>.instance.getHeroItemLv(i);
        if (lv > 0) {
            retValue += HERO_ITEM_EFFECT_START[i] + HERO_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getHeroItemAddPower() {
        double retValue = 0;

        int i = 0;
        int lv = Singleton<DataManager>.instance.getHeroItemLv(i);
        if (lv > 0) {
            retValue += HERO_ITEM_EFFECT_START[i] + HERO_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    /// <summary>
    /// Magic book 0 gives the power percent in getTotalPower. Books 1 to 4 are read by the skill
    /// power, mana, exp and gold getters further down.
    /// </summary>
    public double getMagicBookAddPower() {
        double retValue = 0;

        int i = 0;
        int lv = Singleton<DataManager>.instance.getMagicBookLv(i);
        if (lv > 0) {
            retValue = getMagicBookEffect(i, lv);
        }

        return retValue;
    }

    /// <summary>
    /// Sums the matching values across all nine effect slots, three on each of three devil stones,
    /// so one type in several slots adds up. With no match the result is 0.
    /// </summary>
    public double getDevilStoneDataByType(GameDef.DevilStoneEffectType type) {
        double retValue = 0;

        if (DataManager.cur.devil1EffectType1 == (int)type) { retValue += DataManager.cur.devil1EffectData1; }
        if (DataManager.cur.devil1EffectType2 == (int)type) { retValue += DataManager.cur.devil1EffectData2; }
        if (DataManager.cur.devil1EffectType3 == (int)type) { retValue += DataManager.cur.devil1EffectData3; }

        if (DataManager.cur.devil2EffectType1 == (int)type) { retValue += DataManager.cur.devil2EffectData1; }
        if (DataManager.cur.devil2EffectType2 == (int)type) { retValue += DataManager.cur.devil2EffectData2; }
        if (DataManager.cur.devil2EffectType3 == (int)type) { retValue += DataManager.cur.devil2EffectData3; }

        if (DataManager.cur.devil3EffectType1 == (int)type) { retValue += DataManager.cur.devil3EffectData1; }
        if (DataManager.cur.devil3EffectType2 == (int)type) { retValue += DataManager.cur.devil3EffectData2; }
        if (DataManager.cur.devil3EffectType3 == (int)type) { retValue += DataManager.cur.devil3EffectData3; }

        return retValue;
    }

    public double getDevilStoneAddPower() {
        double retValue = getDevilStoneDataByType(GameDef.DevilStoneEffectType.DevilStoneEffectType_MagicPower);

        for (int i = 0; i < SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionSelect.Length; i++) {
            if (SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionGetSetItem(i)) {
                GameDef.DevilStoneEffectType type = LevelManager.instance.getDevilStoneSetEffectType(i);
                double value = LevelManager.instance.getDevilStoneSetEffectData(i);

                if (type == GameDef.DevilStoneEffectType.DevilStoneEffectType_MagicPower) {
                    retValue += value;
                }
            }
        }

        return retValue;
    }

    /// <summary>
    /// This follows the same pattern for CriticalDamage. getDevilStoneSetEffectType maps no line to
    /// this type, so only the stone slots contribute.
    /// </summary>
    public double getDevilStoneAddCriticalDamage() {
        double retValue = getDevilStoneDataByType(GameDef.DevilStoneEffectType.DevilStoneEffectType_CriticalDamage);

        for (int i = 0; i < SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionSelect.Length; i++) {
            if (SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionGetSetItem(i)) {
                GameDef.DevilStoneEffectType type = LevelManager.instance.getDevilStoneSetEffectType(i);
                double value = LevelManager.instance.getDevilStoneSetEffectData(i);

                if (type == GameDef.DevilStoneEffectType.DevilStoneEffectType_CriticalDamage) {
                    retValue += value;
                }
            }
        }

        return retValue;
    }

    public double getDevilStoneAddGold() {
        double retValue = getDevilStoneDataByType(GameDef.DevilStoneEffectType.DevilStoneEffectType_Gold);
        for (int i = 0; i < SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionSelect.Length; i++) {
            if (SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionGetSetItem(i)) {
                GameDef.DevilStoneEffectType type = LevelManager.instance.getDevilStoneSetEffectType(i);
                double value = LevelManager.instance.getDevilStoneSetEffectData(i);

                
                if (type == GameDef.DevilStoneEffectType.DevilStoneEffectType_Gold) {
                    retValue += value;
                }
            }
        }

        return retValue;
    }

    public double getDevilStoneAddExp() {
        double retValue = getDevilStoneDataByType(GameDef.DevilStoneEffectType.DevilStoneEffectType_Exp);
        for (int i = 0; i < SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionSelect.Length; i++) {
            if (SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionGetSetItem(i)) {
                GameDef.DevilStoneEffectType type = LevelManager.instance.getDevilStoneSetEffectType(i);
                double value = LevelManager.instance.getDevilStoneSetEffectData(i);

                if (type == GameDef.DevilStoneEffectType.DevilStoneEffectType_Exp) {
                    retValue += value;
                }
            }
        }

        return retValue;
    }

    public double getDevilStoneAddRuby() {
        double retValue = getDevilStoneDataByType(GameDef.DevilStoneEffectType.DevilStoneEffectType_Ruby);
        for (int i = 0; i < SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionSelect.Length; i++) {
            if (SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionGetSetItem(i)) {
                GameDef.DevilStoneEffectType type = LevelManager.instance.getDevilStoneSetEffectType(i);
                double value = LevelManager.instance.getDevilStoneSetEffectData(i);

                if (type == GameDef.DevilStoneEffectType.DevilStoneEffectType_Ruby) {
                    retValue += value;
                }
            }
        }

        return retValue;
    }

    public double getDevilStoneAddRevengePower() {
        double retValue = getDevilStoneDataByType(GameDef.DevilStoneEffectType.DevilStoneEffectType_RevengePower);

        for (int i = 0; i < SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionSelect.Length; i++) {
            if (SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionGetSetItem(i)) {
                GameDef.DevilStoneEffectType type = LevelManager.instance.getDevilStoneSetEffectType(i);
                double value = LevelManager.instance.getDevilStoneSetEffectData(i);

                if (type == GameDef.DevilStoneEffectType.DevilStoneEffectType_RevengePower) {
                    retValue += value;
                }
            }
        }

        return retValue;
    }

    public double getDevilStoneAddDragonStone() {
        double retValue = getDevilStoneDataByType(GameDef.DevilStoneEffectType.DevilStoneEffectType_DragonPower);
        for (int i = 0; i < SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionSelect.Length; i++) {
            if (SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionGetSetItem(i)) {
                GameDef.DevilStoneEffectType type = LevelManager.instance.getDevilStoneSetEffectType(i);
                double value = LevelManager.instance.getDevilStoneSetEffectData(i);

                
                if (type == GameDef.DevilStoneEffectType.DevilStoneEffectType_DragonPower) {
                    retValue += value;
                }
            }
        }

        return retValue;
    }

    public double getDevilStoneAddSkill() {
        double retValue = getDevilStoneDataByType(GameDef.DevilStoneEffectType.DevilStoneEffectType_Skill);
        for (int i = 0; i < SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionSelect.Length; i++) {
            if (SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionGetSetItem(i)) {
                GameDef.DevilStoneEffectType type = LevelManager.instance.getDevilStoneSetEffectType(i);
                double value = LevelManager.instance.getDevilStoneSetEffectData(i);

                if (type == GameDef.DevilStoneEffectType.DevilStoneEffectType_Skill) {
                    retValue += value;
                }
            }
        }

        return retValue;
    }

    /// <summary>
    /// No set line maps to this type or to DevilPowerRate, so for both getters only the stone slots
    /// count.
    /// </summary>
    public double getDevilStoneAddDevilPowerTime() {
        double retValue = getDevilStoneDataByType(GameDef.DevilStoneEffectType.DevilStoneEffectType_DevilPowerTime);
        for (int i = 0; i < SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionSelect.Length; i++) {
            if (SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionGetSetItem(i)) {
                GameDef.DevilStoneEffectType type = LevelManager.instance.getDevilStoneSetEffectType(i);
                double value = LevelManager.instance.getDevilStoneSetEffectData(i);

                if (type == GameDef.DevilStoneEffectType.DevilStoneEffectType_DevilPowerTime) {
                    retValue += value;
                }
            }
        }

        return retValue;
    }

    public double getDevilStoneAddDevilPowerRate() {
        double retValue = getDevilStoneDataByType(GameDef.DevilStoneEffectType.DevilStoneEffectType_DevilPowerRate);

        for (int i = 0; i < SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionSelect.Length; i++) {
            if (SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionGetSetItem(i)) {
                GameDef.DevilStoneEffectType type = LevelManager.instance.getDevilStoneSetEffectType(i);
                double value = LevelManager.instance.getDevilStoneSetEffectData(i);

                if (type == GameDef.DevilStoneEffectType.DevilStoneEffectType_DevilPowerRate) {
                    retValue += value;
                }
            }
        }

        return retValue;
    }

    public double getDevilStoneAddCriticalRate() {
        double retValue = getDevilStoneDataByType(GameDef.DevilStoneEffectType.DevilStoneEffectType_CriticalRate);
        for (int i = 0; i < SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionSelect.Length; i++) {
            if (SceneSingleton<sceneMenu>.instance.popupDevilStoneSaveCollectionGetSetItem(i)) {
                GameDef.DevilStoneEffectType type = LevelManager.instance.getDevilStoneSetEffectType(i);
                double value = LevelManager.instance.getDevilStoneSetEffectData(i);

                if (type == GameDef.DevilStoneEffectType.DevilStoneEffectType_CriticalRate) {
                    retValue += value;
                }
            }
        }

        return retValue;
    }

    /// <summary>
    /// Book 1 gives the skill power percent that getSkillPower applies after the hero percent.
    /// </summary>
    public double getMagicBookAddSkillPower() {
        double retValue = 0;

        int i = 1;
        int lv = Singleton<DataManager>.instance.getMagicBookLv(i);
        if (lv > 0) {
            retValue = getMagicBookEffect(i, lv);
        }

        return retValue;
    }

    /// <summary>
    /// Book 2 is the mana percent added inside getManaTotal. Books 3 and 4 below follow the same
    /// pattern for exp and gold.
    /// </summary>
    public double getMagicBookAddMana() {
        double retValue = 0;

        int i = 2;
        int lv = Singleton<DataManager>.instance.getMagicBookLv(i);
        if (lv > 0) {
            retValue = getMagicBookEffect(i, lv);
        }

        return retValue;
    }
    public double getMagicBookAddExp() {
        double retValue = 0;

        int i = 3;
        int lv = Singleton<DataManager>.instance.getMagicBookLv(i);
        if (lv > 0) {
            retValue = getMagicBookEffect(i, lv);
        }

        return retValue;
    }
    public double getMagicBookAddGold() {
        double retValue = 0;

        int i = 4;
        int lv = Singleton<DataManager>.instance.getMagicBookLv(i);
        if (lv > 0) {
            retValue = getMagicBookEffect(i, lv);
        }

        return retValue;
    }

    /// <summary>
    /// Dragon slot 0 feeds both this mana percent and the power percent in getDragonItemAddPower.
    /// </summary>
    public double getDragonItemAddMana() {
        double retValue = 0;

        int i = 0;
        int lv = Singleton<DataManager>.instance.getDragonItemLv(i);
        if (lv > 0) {
            retValue += DRAGON_ITEM_EFFECT_START[i] + DRAGON_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    /// <summary>
    /// Each getter below reads one fixed slot. Hero slot 1 feeds skill damage in getSkillPower,
    /// slot 3 the mana cut in getMPBySkill, and slot 5 the extra skill levels.
    /// </summary>
    public double getDragonItemAddCriticalDamage() {
        double retValue = 0;

        int i = 1;
        int lv = Singleton<DataManager>.instance.getDragonItemLv(i);
        if (lv > 0) {
            retValue += DRAGON_ITEM_EFFECT_START[i] + DRAGON_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getHeroItemAddCriticalDamage() {
        double retValue = 0;

        int i = 2;
        int lv = Singleton<DataManager>.instance.getHeroItemLv(i);
        if (lv > 0) {
            retValue += HERO_ITEM_EFFECT_START[i] + HERO_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getHeroItemAddSkillDamage() {
        double retValue = 0;

        int i = 1;
        int lv = Singleton<DataManager>.instance.getHeroItemLv(i);
        if (lv > 0) {
            retValue += HERO_ITEM_EFFECT_START[i] + HERO_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    /// <summary>
    /// getSkillPower truncates this value to int before adding it to the skill level, so 2.9 adds
    /// 2.
    /// </summary>
    public double getHeroItemAddSkillLevelUp() {
        double retValue = 0;

        int i = 5;
        int lv = Singleton<DataManager>.instance.getHeroItemLv(i);
        if (lv > 0) {
            retValue += HERO_ITEM_EFFECT_START[i] + HERO_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    /// <summary>
    /// This percent cut is applied in getMPBySkill after the item mana cut, compounding with it.
    /// </summary>
    public double getHeroItemAddSkillNeedMana() {
        double retValue = 0;

        int i = 3;
        int lv = Singleton<DataManager>.instance.getHeroItemLv(i);
        if (lv > 0) {
            retValue += HERO_ITEM_EFFECT_START[i] + HERO_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getDragonItemAddCriticalRate() {
        double retValue = 0;

        int i = 2;
        int lv = Singleton<DataManager>.instance.getDragonItemLv(i);
        if (lv > 0) {
            retValue += DRAGON_ITEM_EFFECT_START[i] + DRAGON_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getHeroItemAddCriticalRate() {
        double retValue = 0;

        int i = 4;
        int lv = Singleton<DataManager>.instance.getHeroItemLv(i);
        if (lv > 0) {
            retValue += HERO_ITEM_EFFECT_START[i] + HERO_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getDragonItemAddGetGold() {
        double retValue = 0;

        int i = 3;
        int lv = Singleton<DataManager>.instance.getDragonItemLv(i);
        if (lv > 0) {
            retValue += DRAGON_ITEM_EFFECT_START[i] + DRAGON_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getDragonItemAddGetRuby() {
        double retValue = 0;

        int i = 4;
        int lv = Singleton<DataManager>.instance.getDragonItemLv(i);
        if (lv > 0) {
            retValue += DRAGON_ITEM_EFFECT_START[i] + DRAGON_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getItemAddTurnSkill() {
        // 턴제 스킬이 없어서 현재 9번째 스킬을 이용
        double retValue = 0;

        int i = 8;
        int lv = Singleton<DataManager>.instance.getItemLv(9);
        if (lv > 0) {
            retValue += ITEM_EFFECT_START[i] + ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getItemAddCriticalDamage() {
        double retValue = 0;

        int i = 3;
        int lv = Singleton<DataManager>.instance.getItemLv(i);
        if (lv > 0) {
            retValue += ITEM_EFFECT_START[i] + ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getItemAddCriticalRate() {
        double retValue = 0;

        int i = 4;
        int lv = Singleton<DataManager>.instance.getItemLv(i);
        if (lv > 0) {
            retValue += ITEM_EFFECT_START[i] + ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    // 20180325 신비한 상점 데미지 증가
    public double getDevilShopAddMagicBookPower() {
        // Devil shop slot 4 is the percent that getMissileDamage adds to magic missile damage.
        double retValue = 0;

        int i = 4;
        int lv = Singleton<DataManager>.instance.getDevilItemLv(i);
        if (lv > 0) {
            retValue += DEVIL_ITEM_EFFECT_START[i] + DEVIL_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public float getDevilShopAddDevilModeTime() {
        float retValue = 0;

        int i = 0;
        int lv = Singleton<DataManager>.instance.getDevilItemLv(i);
        if (lv > 0) {
            retValue += DEVIL_ITEM_EFFECT_START[i] + DEVIL_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public float getDevilShopAddDevilModeRate() {
        float retValue = 0;

        int i = 1;
        int lv = Singleton<DataManager>.instance.getDevilItemLv(i);
        if (lv > 0) {
            retValue += DEVIL_ITEM_EFFECT_START[i] + DEVIL_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getDevilShopAddCoinRate() {
        double retValue = 0;

        int i = 2;
        int lv = Singleton<DataManager>.instance.getDevilItemLv(i);
        if (lv > 0) {
            retValue += DEVIL_ITEM_EFFECT_START[i] + DEVIL_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getDevilShopAddRuby() {
        double retValue = 0;

        int i = 3;
        int lv = Singleton<DataManager>.instance.getDevilItemLv(i);
        if (lv > 0) {
            retValue += DEVIL_ITEM_EFFECT_START[i] + DEVIL_ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getItemAddGetGold() {
        double retValue = 0;

        int i = 6;
        int lv = Singleton<DataManager>.instance.getItemLv(i);
        if (lv > 0) {
            retValue += ITEM_EFFECT_START[i] + ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    public double getItemAddExp() {
        double retValue = 0;

        int i = 8;
        int lv = Singleton<DataManager>.instance.getItemLv(i);
        if (lv > 0) {
            retValue += ITEM_EFFECT_START[i] + ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    /// <summary>
    /// The upgrade cost is shared by all items. Level 1 costs ITEM_UPGRADE_PRICE, and each level
    /// above multiplies by ITEM_UPGRADE_ADD.
    /// </summary>
    public double getItemUpgradePrice(int lv) {
        double coin = ITEM_UPGRADE_PRICE * System.Math.Pow(ITEM_UPGRADE_ADD, lv-1);

        return coin;
    }

    
    public double getMagicBookUpgradePrice(int lv) {
        double coin = MAGIC_BOOK_UPGRADE_PRICE * System.Math.Pow(MAGIC_BOOK_UPGRADE_ADD, lv-1);

        return coin;
    }

    /// <summary>
    /// The cost is linear in int arithmetic. A price of 10 with an add of 5 at level 3 costs 20.
    /// </summary>
    public int getDragonItemUpgradePrice(int lv) {
        int coin = DRAGON_ITEM_UPGRADE_PRICE + ((lv - 1) * DRAGON_ITEM_UPGRADE_ADD);

        return coin;
    }

    /// <summary>
    /// The cost is the item's open price times the factor to the level, cut to a whole number, so
    /// level 0 costs the open price.
    /// </summary>
    public double getHeroItemUpgradePrice(int i, int lv) {
        double coin = HERO_ITEM_OPEN_PRICE[i] * System.Math.Pow(HERO_ITEM_UPGRADE_ADD, lv);
        
        return System.Math.Truncate(coin);
    }

    public double getHeroItemUpgradePriceNew(int i, int lv) {
        double coin = 0;

        // Up to level 10 this matches getHeroItemUpgradePrice. Above level 10, each further level
        // uses HERO_ITEM_UPGRADE_ADD_NEW, so level 12 costs price * ADD^10 * NEW^2.
        if (lv <= 10) {
            coin = HERO_ITEM_OPEN_PRICE[i] * System.Math.Pow(HERO_ITEM_UPGRADE_ADD, lv);
        } else {
            coin = HERO_ITEM_OPEN_PRICE[i] * System.Math.Pow(HERO_ITEM_UPGRADE_ADD, 10);
            coin *= System.Math.Pow(HERO_ITEM_UPGRADE_ADD_NEW, lv-10);
        }

        return System.Math.Truncate(coin);
    }

    public double getDevilItemUpgradePrice(int i, int lv) {
        double coin =0;
            // This has the same form as getHeroItemUpgradePrice, with the devil open price and
            // factor.
            coin = DEVIL_ITEM_OPEN_PRICE[i] * System.Math.Pow(DEVIL_ITEM_UPGRADE_ADD, lv);
        
        return System.Math.Truncate(coin);
    }

    public double getItemAddGetRuby() {
        double retValue = 0;

        int i = 7;
        int lv = Singleton<DataManager>.instance.getItemLv(i);
        if (lv > 0) {
            retValue += ITEM_EFFECT_START[i] + ITEM_EFFECT_ADD[i] * (lv - 1);
        }

        return retValue;
    }

    // 보스 명성 체크
    public int getBossNickName() {
        int retNick = 0;

        // Counts boss wins from DataManager.cur. No wins, or a negative count, give tier 0.
        int cnt = DataManager.cur.winCntBoss;

        if (cnt <= 0) {
            return 0;
        }

        // 만약 MAX 이면
        if (cnt > BOSS_NICK_MIN[GameDef.DEF_BOSS_NICK_SIZE - 1]) {
            return GameDef.DEF_BOSS_NICK_SIZE - 1;
        }

        // A count above the last tier's minimum has already returned the last tier. Otherwise the
        // first (min, max] range holding the count wins, so 45 wins gives 2, and a count in no
        // range falls through to 0.
        for (int i = 0; i < GameDef.DEF_BOSS_NICK_SIZE; i++) {
            if (cnt > BOSS_NICK_MIN[i] && cnt <= BOSS_NICK_MAX[i]) {
                return i;
            }
        }
        return retNick;
    }

    // 전사의 명성
    public int getSoulNickName() {
        int retNick = 0;

        int cnt = DataManager.cur.winCntArena;
        if (cnt <= 0) {
            return 0;
        }

        // 만약 MAX 이면
        if (cnt > SOUL_NICK_MIN[GameDef.DEF_BOSS_NICK_SIZE - 1]) {
            return GameDef.DEF_BOSS_NICK_SIZE - 1;
        }

        for (int i = 0; i < GameDef.DEF_BOSS_NICK_SIZE; i++) {
            if (cnt > SOUL_NICK_MIN[i] && cnt <= SOUL_NICK_MAX[i]) {
                return i;
            }
        }
        return retNick;
    }

    // 마법사의 명성
    public int getManaNickName() {
        int retNick = 0;

        // Uses level + 1 as the count, so level 299 counts as 300. With the generated tiers, 300
        // lies in no range and gives 0, while 301 gives tier 1.
        int cnt = DataManager.cur.lv + 1;
        if (cnt <= 0) {
            return 0;
        }

        // 만약 MAX 이면
        if (cnt > MANA_NICK_MIN[GameDef.DEF_BOSS_NICK_SIZE - 1]) {
            return GameDef.DEF_BOSS_NICK_SIZE - 1;
        }

        for (int i = 0; i < GameDef.DEF_BOSS_NICK_SIZE; i++) {
            if (cnt > MANA_NICK_MIN[i] && cnt <= MANA_NICK_MAX[i]) {
                return i;
            }
        }
        return retNick;
    }

    // 등급별 가중치로 광석 종류 선택
    public static int getStoneTypeByAddRate(int min, int max, float addRate) {
        int[] weights = new int[max];
        int baseWeight = 10;
        int step = 0;
        int total = 0;
        int range = max - min;

        // Weights are filled from index range down to 0, starting at baseWeight and multiplying by
        // addRate each step, with each weight cut to int. When addRate is above 1, the lowest
        // index gets the largest weight.
        for (int i = range; i >= 0; i--) {
            int weight = (int)(baseWeight * System.Math.Pow(addRate, step));
            weights[i] = weight;
            step++;
            total += weight;
            DebugManager.Log("data" + i + ":" + weight);
        }

        // rand is drawn by GameManager.range over the summed weights.
        int rand = GameManager.range(0, total);
        DebugManager.Log("rand : " + rand);

        int sum = 0;
        // Walks the cumulative weights of indices 0 to range - 1 and returns min plus the first
        // index whose sum reaches rand. The weight at index range is left for the fall-through to
        // max. With min 2, max 5 and addRate 2 the weights are 80, 40, 20, 10, so rand up to 80
        // gives 2, up to 120 gives 3, up to 140 gives 4, and above that 5.
        for (int i = 0; i < range; i++) {
            sum += weights[i];
            DebugManager.Log("check : " + sum);
            if (sum >= rand) {
                DebugManager.Log("select : " + (i + min));
                return i + min;
            }
        }

        return max;
    }

    /// <summary>
    /// Each price tier is five times the one before: 100, 500, 2500 and 12500.
    /// </summary>
    public static double devilStonePriceLow = 100f;
    public static double devilStonePriceMid = 500f;
    public static double devilStonePriceHigh = 2500f;
    public static double devilStonePriceHigh5 = 12500f;

    /// <summary>
    /// The grade fields and the box and saved counts are read from DataManager.cur on each call.
    /// The box and saved loops cover indices 0 to their stored counts minus 1.
    /// </summary>
    public static int getDevilStoneTypeCnt(GameDef.DevilStoneType type) {
        int retValue = 0;

        // The three equipped stones of that grade are counted, plus the box and saved stones.
        if (DataManager.cur.devil1Grade == (int)type) retValue++;
        if (DataManager.cur.devil2Grade == (int)type) retValue++;
        if (DataManager.cur.devil3Grade == (int)type) retValue++;

        for (int i = 0; i < DataManager.cur.devilStoneBoxCnt; i++) {
            int grade = DataManager.getDevilBoxGrade(i);
            if (grade == (int)type) retValue++;
        }

        for (int i = 0; i < DataManager.cur.devilStoneSaveCnt; i++) {
            int grade = DataManager.getDevilSaveGrade(i);
            if (grade == (int)type) retValue++;
        }

        return retValue;
    }

    /// <summary>
    /// Book power is linear: START[i] at level 1 plus ADD[i] for each level above. getMissileDamage
    /// reads it as a percent of the skill damage.
    /// </summary>
    public double getMagicBookPower(int i, int lv) {
        double adder = LevelManager.instance.MAGIC_BOOK_POWER_ADD[i];
        double power = LevelManager.instance.MAGIC_BOOK_POWER_START[i] + adder * (lv - 1);

        return power;
    }

    /// <summary>
    /// This uses the same linear form with the effect arrays. The magic book getters call it only
    /// for levels above 0 and return 0 otherwise.
    /// </summary>
    public double getMagicBookEffect(int i, int lv) {
        double adder = LevelManager.instance.MAGIC_BOOK_EFFECT_ADD[i];
        double power = LevelManager.instance.MAGIC_BOOK_EFFECT_START[i] + adder * (lv - 1);

        return power;
    }

    public float getMagicBookFrieTerm(int i) {
        float ret = 0;

        // Books not listed give an interval of 0.
        if (i == (int)GameDef.SelectMagicBook.MagicBook_01) ret = 0.7f;
        else if (i == (int)GameDef.SelectMagicBook.MagicBook_02) ret = 1.7f;
        else if (i == (int)GameDef.SelectMagicBook.MagicBook_03) ret = 1.2f;
        else if (i == (int)GameDef.SelectMagicBook.MagicBook_04) ret = 1.3f;
        else if (i == (int)GameDef.SelectMagicBook.MagicBook_05) ret = 1.3f;

        return ret;
    }

    // 플레이 타임 업적
    public double getTitleAddRevengePower() {
        double retValue = 0;

        // The play time is divided by 60, 60 and 24, which is 86400 in all, and cut to int. A
        // value of 200000 gives 2, and anything below 86400 gives 0.
        retValue = (int)(DataManager.cur.achievementPlayTime / 60d / 60d / 24d);

        return retValue;
    }

    // 보스 점수 업적
    public double getTitleAddDragonStone() {
        double retValue = 0;
        // The integer division by BOSS_SCORE_LV_MAX happens before the result widens to double, so
        // 1234 boss wins give 2.
        retValue = DataManager.cur.winCntBoss / BOSS_SCORE_LV_MAX;

        return retValue;
    }

    // 아레나 점수 업적
    public double getTitleAddGetGold() {
        double retValue = 0;
        // The integer division works the same way for arena wins, so 999 wins give 1.
        retValue = DataManager.cur.winCntArena / ARENA_SCORE_LV_MAX;

        return retValue;
    }

    // 레벨 업적
    public double getTitleAddExp() {
        double retValue = 0;
        // (lv + 1) / LV_TITLE_MAX is integer division done before the multiply by 3. Level 999
        // gives 1000 / 500 * 3 = 6, and level 498 gives 0.
        retValue = (DataManager.cur.lv + 1) / LV_TITLE_MAX * 3;

        return retValue;
    }

    // 신비의 상점 세트 확률
    public GameDef.DevilStoneEffectType getDevilStoneSetEffectType(int line) {
        if (line == 0) return GameDef.DevilStoneEffectType.DevilStoneEffectType_MagicPower;     // 마력업
        else if (line == 1) return GameDef.DevilStoneEffectType.DevilStoneEffectType_MagicPower; // 마력업
        else if (line == 2) return GameDef.DevilStoneEffectType.DevilStoneEffectType_Exp;         // 경험치업
        else if (line == 3) return GameDef.DevilStoneEffectType.DevilStoneEffectType_Ruby;        // 루비업
        else if (line == 4) return GameDef.DevilStoneEffectType.DevilStoneEffectType_Gold;        // 코인업
        else if (line == 5) return GameDef.DevilStoneEffectType.DevilStoneEffectType_RevengePower;    // 응징업
        else if (line == 6) return GameDef.DevilStoneEffectType.DevilStoneEffectType_MagicPower;  // 마력업
        else if (line == 7) return GameDef.DevilStoneEffectType.DevilStoneEffectType_Skill;        // 스킬업
        else if (line == 8) return GameDef.DevilStoneEffectType.DevilStoneEffectType_CriticalRate; // 크리티컬
        else if (line == 9) return GameDef.DevilStoneEffectType.DevilStoneEffectType_DragonPower; // 용의 힘 상승
        else if (line == 10) return GameDef.DevilStoneEffectType.DevilStoneEffectType_MagicPower;  // 마력업
        else if (line == 11) return GameDef.DevilStoneEffectType.DevilStoneEffectType_Gold;        // 코인업
        else return GameDef.DevilStoneEffectType.DevilStoneEffectType_MagicPower;
    }

    public double getDevilStoneSetEffectData(int line) {
        // Gives the value for each set line, paired by index with getDevilStoneSetEffectType.
        // Lines past 11 give 30.
        if (line == 0) return 50;
        else if (line == 1) return 60;
        else if (line == 2) return 30;
        else if (line == 3) return 60;
        else if (line == 4) return 35;
        else if (line == 5) return 15;
        else if (line == 6) return 70;
        else if (line == 7) return 3;
        else if (line == 8) return 5;
        else if (line == 9) return 15;
        else if (line == 10) return 90;
        else if (line == 11) return 40;
        else return 30;

    }

    public static double getOpenPowerSkill1Data(int i) {
        // The values are fixed by index, and any index other than 0 to 3 gives 5000.
        if (i == 0) return 3;
        else if (i == 1) return 3000;
        else if (i == 2) return 50000;
        else if (i == 3) return 20;
        else return 5000;
    }
    public static double getOpenPowerSkill2Data(int i) {
        // Each value is three times the first set's value for the same index, so index 1 gives
        // 9000.
        return getOpenPowerSkill1Data(i) * 3;
    }

}
