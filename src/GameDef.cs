using UnityEngine;

/// <summary>
/// Fields are public static and not readonly, so anything can change these tuning values at run
/// time. Code that reads them should not assume they keep the values shown here.
/// </summary>
public class GameDef : MonoBehaviour
{
    /// <summary>
    /// When true, GameManager reports to the leaderboard statistics whose names end in "Vip"
    /// instead of the normal ones, so the two groups of players are ranked apart.
    /// </summary>
    public static bool	DEF_GAME_VIP_YN		= false;			// VIP버젼 설정

    //개발용 연습모드
    public static bool DEF_TEST_SKILL					= false;
    public static bool DEF_TEST_NORMAL_BOSS			= false;
    public static bool DEF_TEST_TREASURE			= false;
    public static bool DEF_TEST_ARENA_BOSS			= false;
    public static bool DEF_TEST_BOSS_WEAK			= false;
    public static bool DEF_TEST_DEVILSTONE_TEST		= false;
    public static bool DEF_TEST_ACHIEVEMNET			= false;
    public static bool DEF_TEST_INAPP				= false;
    public static bool DEF_TEST_AD_SHORT			= false;
    public static bool DEF_TEST_SHOW_REPORT_RESULT	= false;

    //빠른분석위한 설정
    public static bool DEF_TEST_SIMULATOR			= false;

    //개발용
    public static int DEF_VER							= 42;				// 버젼정보
    /// <summary>
    /// PlayFab title ID used by the client. It must match the title the leaderboard statistics live
    /// in.
    /// </summary>
    public static string PLAYFAB_TITLE					= "YOUR_PLAYFAB_TITLE_ID";
    public static bool DEF_TEST_USER_PLAYFAB				= true;
    public static int DEF_TEST_GRUOP						= -1;		// -1 기본 -2 그룹A -3 그룹B

    public static bool DEF_TEST_GET_DEVILSTONE_COLLECTION = false;
    public static bool DEF_TEST_GET_DEVILSTONE_REALRARE = false;
    public static bool DEF_TEST_GET_DEVILSTONE_RARE		= false;
    public static bool DEF_TEST_GET_DEVILSTONE_OPENPOWER1 = false;
    public static bool DEF_TEST_GET_DEVILSTONE_OPENPOWER2 = false;

    /// <summary>
    /// Number of heroes: clearing the last one raises heroMax to this value (GameManager.setStageClear).
    /// </summary>
    public static int DEF_HERO_SIZE            = 8;            // 히어로 몬스터 갯수
    public static int DEF_SKILL_SIZE           = 10;           // 스킬 갯수
    public static int DEF_ITEM_SIZE            = 10;           // 아이템 갯수
    public static int DEF_MAGIC_BOOK_SIZE      = 5;           // 마법책 갯수
    public static int DEF_MAGIC_BOOK_OPEN      = 5;           // 마법책 갯수
    public static int DEF_WEAPON_SIZE          = 52;           // 무기 갯수
    public static int DEF_BOSS_SIZE            = 20;           // 보스 갯수
    public static int DEF_TIP_SIZE            = 5;
    public static int DEF_BOSS_NICK_SIZE      = 10;
    /// <summary>
    /// Counted in stage steps.
    /// </summary>
    public static int DEF_ENERMY_SKIN_CHANGE  = 40;           // 몬스터 스킨 변경 주기( 시작은 0%부터 기준 )
    public static float DEF_ENERMY_DAMAGE_PAD_Y_NOR     = 0.5f;
    public static float DEF_ENERMY_DAMAGE_PAD_Y_BOSS     = 0.7f;
    public static int DEF_ACHIEVEMNET_MAX      = 9;           // 업적 갯수
    public static int DEF_RANKING_MAX          = 20;           // 랭킹 갯수
    public static int DEF_DRAGON_STONE_MAX    = 5;
    public static int   DEF_ARENA_SHOP_MAX        = 6;
    
    public static int   DEF_DEVIL_SHOP_MAX        = 5;
    public static int   DEF_ARENA_SOUL_MAX        = 20;

    /// <summary>
    /// The two fire limits are times in seconds. The shorter one goes with the plain missile path
    /// and the longer one with the "_L" path, in the same way as the bounce caps below.
    /// </summary>
    public static float DEF_FIRE_TERM_LIMIT      = 0.2f;            // 0.2 클릭 발사 체크 기준 타임
    public static float DEF_FIRE_TERM_LIMIT_L    = 0.38f;            // 0.38 클릭 발사 체크 기준 타임

    /// <summary>
    /// Bounce caps keep a missile from bouncing forever. Setting one to zero or lower may stop
    /// bouncing entirely, depending on how the caller compares against it.
    /// </summary>
    public static int DEF_MISSILE_BOUNCE_CNT_MAX = 4;              // 무한 바운스 막기
    public static int DEF_MISSILE_BOUNCE_CNT_L_MAX = 7;              // 무한 바운스 막기

    public static float DEF_REWARD_WAIT_TIME  = 5.0f;             // 보상 받는 시간텀
    public static float DEF_REWARD_WAIT_SHORT_TIME  = 2.0f;             // 보상 받는 시간텀
    public static float DEF_AUTO_TIME_MAX     = 1.3f;             // 자동 클릭 발사 시간

    public static float DEF_RESTART_TIME_MAX  = 30.0f;            // 보스 도전 실패 지연 시간
    public static float DEF_TEACHER_TIME_MAX  = 2.0f;             // 선생님 다음 동작 시간
    public static int DEF_TEACHER_HEP_LV      = 1;               // 선생님 도움 주는 레벨 차이

    public static float DEF_DAMAGE_TIME  = 0.5f;             // 피격 되는 시간

    public static int DEF_MAGICBOOK_RATE   = 50;                 // 마법책 출현 확률
    public static float DEF_BOSS_MISSILE_SPEED_START = 7.1f;                           // 보스 미사일 시작 속도
    public static float DEF_BOSS_MISSILE_SPEED_ADD   = 16.1f;                           // 보스 미사일 가중치 속도
    public static float DEF_BOSS_MISSILE_TIME_WAIT      = 1.1f;                         // 보스 미사일 시간텀
    public static float DEF_BOSS_MISSILE_TIME_WAIT_NEXT = 0.3f;                         // 보스 미사일 시간텀 기본이 2개 나가니까 하나 딜레이
    public static float DEF_COIN_SPEED_START    = 1.5f;                           // 코인 시작 속도 텀
    public static float DEF_COIN_SPEED_ADD      = 5.5f;                           // 코인 시작 속도 연속 가속 가중치
    public static float DEF_LIMIT_UNIT_X        = 2.3f;                         // 적 유닛 등장 X 경계
    public static float DEF_LIMIT_BOSS_X        = 1.4f;                         // 보스 유닛 등장 X 경계
    /// <summary>
    /// 60 * 60 * 1 = 3600. This is one hour, if the value is counted in seconds like the other
    /// timers.
    /// </summary>
    public static float DEF_LIMIT_CLOULD_LOAD   = 60.0f * 60.0f * 1.0f;
    /// <summary>
    /// Hex colour strings, written as RGB or RGBA, in the form Unity rich-text color tags take.
    /// </summary>
    public static string DEF_COIN_COLOR         = "#ffff00ff";
    public static string DEF_RUBY_COLOR         = "#ff00ffff";
    public static string DEF_MANA_COLOR         = "#00ff00";
    public static string DEF_DAMAGE_COLOR       = "#ff0000";
    
    /// <summary>
    /// Number of stones that must be put together for one fusion.
    /// </summary>
    public static int DEF_DEVILSTONE_FUSION_CNT    = 5;//마력석 합성 필요 갯수
    public static int DEF_TITLE_SIZE_MAX	= 3;

    /// <summary>
    /// Values are consecutive from 0, so MissileType_Max equals the count (15). Add new types
    /// before MissileType_Max so the count stays right.
    /// </summary>
    public enum MissileType
    {
        MissileType_01 = 0,
        MissileType_02,
        MissileType_03,
        MissileType_04,
        MissileType_05,
        MissileType_06,
        MissileType_07,
        MissileType_08,
        MissileType_09,
        MissileType_10,
        /// <summary>
        /// The MagicMissile entries run 10 to 14. This matches the five magic books in
        /// DEF_MAGIC_BOOK_SIZE.
        /// </summary>
        MagicMissile_01,
        MagicMissile_02,
        MagicMissile_03,
        MagicMissile_04,
        MagicMissile_05,
        MissileType_Max,
    }

    /// <summary>
    /// Values are fixed explicitly, so reordering the members does not renumber them. New products
    /// need a new, unused number.
    /// </summary>
    public enum InAppType
    {
        InAppType_Auto = 0,         //확률형
        InAppType_Pass = 1,
        InAppType_TryCnt = 2,
        InAppType_RandRuby = 3,
        InAppType_DoubleMoeny = 4,
        InAppType_Soul1 = 5,
        InAppType_Dragon1 = 6,
        InAppType_MagicBook1 = 7,
        InAppType_Ruby1 = 8,
        InAppType_Ruby2 = 9,
        InAppType_Ruby3 = 10,
        InAppType_Ruby4 = 11,
    }
        
    /// <summary>
    /// GameManager branches on these values for stage progress, point rewards and stage level
    /// scaling. GameType_Max (4) is a count sentinel, not a mode.
    /// </summary>
    public enum GameType
    {
        GameType_Normal = 0,    // 일반 모드
        GameType_Arena,         // 계단 모드
        GameType_Boss,         // 보스 모드
        GameType_Hero,          // 히어로 모드

        GameType_Max,
    }

    public enum GameMode
    {
        GameMode_Normal = 0,    // 일반 모드
        GameMode_Hell,          // 헬 모드

        GameMode_Max,
    }


    /// <summary>
    /// Values are implicit and in order. The "//5" and "//10" marks record the indices, so
    /// inserting or removing an entry shifts every later value.
    /// </summary>
    public enum EffectType {
        EffectType_Damage_01 = 0,
        EffectType_Damage_02,
        EffectType_Damage_03_01,
        EffectType_Damage_03_02,
        Damage_04_01,
        EffectType_Damage_04_02,//5
        EffectType_Damage_04_03,
        EffectType_Damage_05,
        EffectType_Damage_06_01,
        EffectType_Damage_06_02,
        EffectType_Damage_08_01,//10
        EffectType_Damage_09,
        EffectType_Damage_09_01,
        EffectType_Damage_09_02,
        EffectType_Damage_10,
        EffectType_Damage_Common,
        EffectType_TresureGet,
        EffectType_DamageTeacher,

        //bullet에서 들고 있는 이펙트
        EffectType_CoinBallMove ,    //움직이는 볼
        EffectType_ManaBallMove ,    //움직이는 볼
        EffectType_RubyBallMove ,    //움직이는 볼

        //bullet에서 들고 있는 이펙트
        EffectType_Hero01Damage ,    //영웅1
        EffectType_Hero02Damage ,    //영웅2
        EffectType_Hero03Damage ,    //영웅3
        EffectType_Hero04Damage ,    //영웅4
        EffectType_Hero05Damage ,    //영웅5
        EffectType_Hero06Damage ,    //영웅6
        EffectType_Hero07Damage ,    //영웅7
        EffectType_Hero08Damage ,    //영웅8

        EffectType_CoinBallExplosion ,  //코인볼 폭발
        EffectType_EnermyDie ,     //몬스터 사망
        EffectType_EnermyBossFire ,  //몬스터 보스 sfx 필요
        EffectType_EnermyBossFireExplosion ,  //몬스터 보스 불 레이져 폭파 sfx 필요
        EffectType_GameStart ,      //게임 시작 sfx
        EffectType_EnermyBossBabyShowEffect, //몬스터 보스 아기 sfx
        EffectType_GetBigHit,       //강한 피격 sfx
        
        EffectType_MagicBookDamage_01 ,
        EffectType_MagicBookDamage_02 ,
        EffectType_MagicBookDamage_03 ,
        EffectType_MagicBookDamage_04 ,
        EffectType_MagicBookDamage_05 ,
    }

    public enum PopupMsgType
    {
        PopupMsgType_YesNo = 0,
        PopupMsgType_Ok,
        PopupMsgType_Ver,
    }

    /// <summary>
    /// DevilStoneType_None is 0, so a default-initialised value means "no stone".
    /// </summary>
    public enum DevilStoneType
    {
        DevilStoneType_None = 0,
        DevilStoneType_Low,
        DevilStoneType_Mid,
        DevilStoneType_High,
        DevilStoneType_Legend,
        DevilStoneType_Collection,
        DevilStoneType_Rare,
        DevilStoneType_RealRare,
        DevilStoneType_OpenPower1,
        DevilStoneType_OpenPower2,
    }

    /// <summary>
    /// DevilStoneEffectType_Max equals the number of effects (11). Keep it last.
    /// </summary>
    public enum DevilStoneEffectType
    {
        DevilStoneEffectType_MagicPower = 0,
        DevilStoneEffectType_CriticalDamage,
        DevilStoneEffectType_Gold,
        DevilStoneEffectType_Exp,
        DevilStoneEffectType_Ruby,
        DevilStoneEffectType_RevengePower,
        DevilStoneEffectType_DragonPower,
        DevilStoneEffectType_Skill,
        DevilStoneEffectType_DevilPowerTime,
        DevilStoneEffectType_DevilPowerRate,
        DevilStoneEffectType_CriticalRate,
        DevilStoneEffectType_Max,
    }

    public enum HeroStateType
    {
        HeroStateType_Nor = 0,
        HeroStateType_PowerOpen1,
        HeroStateType_PowerOpen2,
    }

    /// <summary>
    /// Skill index i fires MissileType_01 + i, so the skills start at 1; 0 is never named.
    /// </summary>
    public enum eSkillType
    {
        Skill_Icistal = 1,
        Skill_Steel,
        Skill_Fire,
        Skill_BigFire,
        Skill_Thunderbolt,
        Skill_Meteor,
        Skill_IceField,
        Skill_Tsunami,
        Skill_MeteorShower,
    }

    /// <summary>
    /// Stone ids (Stone/stone{n}) that bound the soul bands drawn from.
    /// </summary>
    public enum SoulType
    {
        SoulType_Haelshin = 1,
        SoulType_RockClock = 6,
        SoulType_GripGrooke = 7,
        SoulType_CatBastet = 12,
        SoulType_BlindStatue = 13,
        SoulType_CrystalStatue = 30,
        SoulType_Mantte = 31,
        SoulType_MedousPurple = 36,
        SoulType_Centaurus = 37,
        SoulType_Phenix = 38,
    }

    public enum eBossHeroType
    {
        eBossHero_01 = 0,
        eBossHero_02,
        eBossHero_03,
        eBossHero_04,
        eBossHero_05,
        eBossHero_06,
        eBossHero_07,
        eBossHero_08,
    }

    public enum SelectMagicBook
    {
        MagicBook_01 = 0,
        MagicBook_02,
        MagicBook_03,
        MagicBook_04,
        MagicBook_05,
    }

    /// <summary>
    /// Collection stones are grade 5, unlike DevilStoneType_Legend (4).
    /// </summary>
    public enum DevilStoneGrade
    {
        DevilStoneGrade_Legend = 5,
    }

    /// <summary>
    /// The number of Background/Normal/background{n} sprites for normal and for boss/hero stages.
    /// </summary>
    public enum BackgroundType
    {
        BackgroundType_MAX = 4,
        BackgroundType_MAX_BOSS = 4,
    }
}
