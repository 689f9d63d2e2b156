using UnityEngine;
using UnityEngine.UI;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.MultiplayerModels;
using DG.Tweening;


public partial class sceneMenu : SceneSingleton<sceneMenu>
{
    public InAppManager inApp;
    public int flagEnterGame;

    public GameObject menuInfo;           // 메뉴 - 정보
    public GameObject menuItem;           // 메뉴 - 제단
    public GameObject menuDragonShop;     // 메뉴 - 용의 상점
    public GameObject menuHeroShop;       // 메뉴 - 영웅의 상점
    public GameObject menuShop;           // 메뉴 - 상점
    public GameObject menuAchievement;    // 메뉴 - 업적
    public GameObject menuSetup;          // 메뉴 - 게임 설정
    public GameObject menuGameOption;     // 메뉴 - 게임 옵션
    public GameObject menuDugeon;         // 메뉴 - 던전
    public GameObject menuBoss;           // 메뉴 - 보스
    public GameObject menuBossInfo;       // 메뉴 - 보스 정보
    public GameObject menuHero;           // 메뉴 - 영웅
    public GameObject menuArena;          // 메뉴 - 아레나
    public GameObject menuWeapon;         // 메뉴 - 무기 연마
    public GameObject menuSkill;          // 메뉴 - 스킬
    public GameObject menuGameResult;     // 메뉴 - 게임 결과
    public GameObject menuNickName;       // 메뉴 - 닉네임 등록
    public GameObject menuCoupon;         // 메뉴 - 쿠폰
    public GameObject menuRankType;       // 메뉴 - 랭곡보기 종류 선택
    public GameObject menuRanking;        // 메뉴 - 랭킹보기
    public GameObject menuMagicBook;      // 메뉴 - 마법서
    public GameObject menuTitle;          // 메뉴 - 타이틀
    public GameObject menuDevilShop;      // 메뉴 - 악마의 상점
    public GameObject menuDevilStone;     // 메뉴 - 악마 스톤 상자 오픈
    public GameObject menuDevilStoneType; // 메뉴 - 악마 스톤 흡수 : 스톤 종류
    public GameObject menuDevilStoneResult; // 메뉴 - 악마 스톤 흡수 : 흡수 결과
    public GameObject menuDevilStoneSave;   // 메뉴 - 악마 스톤 저장
    public GameObject menuPowerOpen;        // 메뉴 - 전투력 확인
    public GameObject menuOpenPowerName;    // 메뉴 - 전투력 보기 닉네임 등록

    public bool m_bShowBuyResultPopup = false;

    [Header("[Main]")]
    public Text textCoin;       
    public Text textRuby;
    public Text textDragon;
    public Text textAd;
    public Text textLv;    
    
    public GameObject imgReward;
    public GameObject effectHeroHellOpen;

    [Header("[Popup - Info]")]
    public Text textPopupInfoBasicHeroState;    // 용사 명칭
    public Text textPopupInfoBasicLv;    // 현재 레벨
    public Text textPopupInfoBasicPlayTime;    // 최대 층
    public Text textPopupInfoBtnUpgradeState;    // 전투력 진화 가능 여부
    public GameObject popupInfoBtnUpgrade;  // 전투력 진화 가능 여부
    public GameObject popupInfoBtnOpenPowerName;  // 전투력 확인 닉네임 등록 버튼
    public GameObject popupInfoBtnOpenPowerName2;  // 전투력 확인 닉네임 등록 버튼 2
    public GameObject popupInfoBoxIcon1;  // 전투력 진화 가능 여부 아이콘
    public GameObject popupInfoBoxIcon2;  // 전투력 진화 가능 여부 아이콘
    
    public Text textPopupInfoPowerDataBasic;     // 전투력 - 기본 데이터
    public Text textPopupInfoPowerDataWeapon;    // 전투력 - 무기 강화
    public Text textPopupInfoPowerDataItem;      // 전투력 - 아이템 구입
    public Text textPopupInfoPowerDataStone;     // 전투력 - 무기 연마석
    public Text textPopupInfoPowerDataDragonShop;      // 전투력 - 용의 상점
    public Text textPopupInfoPowerDataHeroShop;         // 전투력 - 영웅의 상점
    public Text textPopupInfoPowerDataRevenge;      // 전투력 - 아레나 원한
    public Text textPopupInfoPowerDataMagicBook;  // 전투력 - 마법서
    public Text textPopupInfoPowerDataDevilStone;  // 전투력 - 악마석
    public Text textPopupInfoPowerDataTotal;     // 전투력 - 총합

    public Text textPopupInfoManaDataBasic;     // 마나량 - 기본 데이터
    public Text textPopupInfoManaDataWeapon;    // 마나량 - 무기 강화
    public Text textPopupInfoManaDataItem;      // 마나량 - 아이템 구입
    public Text textPopupInfoManaDataStone;     // 마나량 - 무기 연마석
    public Text textPopupInfoManaDataDragonShop;      // 마나량 - 용의 상점
    public Text textPopupInfoManaDataHeroShop;      // 마나량 - 영웅의 상점
    public Text textPopupInfoManaDataRevenge;      // 마나량 - 아레나 원한
    public Text textPopupInfoManaDataManaStone;      // 마나량 - 마나석
    public Text textPopupInfoManaDataMagicBook;       // 마나량 - 마법서
    public Text textPopupInfoManaDataTotal;     // 마나량 - 총합

    public Text textPopupInfoCriticalDataBasic;     // 명중 - 기본 데이터
    public Text textPopupInfoCriticalDataItem;      // 명중 - 아이템 구입
    public Text textPopupInfoCriticalDataStone;     // 명중 - 무기 연마석
    public Text textPopupInfoCriticalDataDragonShop;      // 명중 - 용의 상점
    public Text textPopupInfoCriticalDataHeroShop;      // 명중 - 영웅의 상점
    public Text textPopupInfoCriticalDataRevenge;      // 명중 - 아레나 원한
    public Text textPopupInfoCriticalDataDevilStone;      // 명중 - 악마석
    public Text textPopupInfoCriticalDataTotal;     // 명중 - 총합

    public Text textPopupInfoCriticalRateDataBasic;     // 치명타확률 - 기본 데이터
    public Text textPopupInfoCriticalRateDataItem;      // 치명타확률 - 아이템 구입
    public Text textPopupInfoCriticalRateDataDragonShop;      // 치명타확률 - 용의 상점
    public Text textPopupInfoCriticalRateDataHeroShop;      // 치명타확률 - 영웅의 상점
    public Text textPopupInfoCriticalRateDataDevilStone;      // 치명타확률 - 악마석
    public Text textPopupInfoCriticalRateDataTotal;     // 치명타확률 - 총합

    public Text textPopupInfoGoldDataBasic;     // 코인 추가량 - 기본 데이터
    public Text textPopupInfoGoldDataItem;      // 코인 추가량 - 아이템 구입
    public Text textPopupInfoGoldDataDragonShop;      // 코인 추가량 - 용의 상점
    public Text textPopupInfoGoldDataMagicBook;      // 코인 추가량 - 마법서 상점
    public Text textPopupInfoGoldDataTitle;      // 코인 추가량 - 명호 권한
    public Text textPopupInfoGoldDataDevilShop;      // 코인 추가량 - 악마의 권능
        public Text textPopupInfoGoldDataDevilStone;      // 코인 추가량 - 악마의 돌
    public Text textPopupInfoGoldDataTotal;     // 코인 추가량 - 총합

    public Text textPopupInfoRubyDataBasic;     // 루비 추가량 - 기본 데이터
    public Text textPopupInfoRubyDataItem;      // 루비 추가량 - 아이템 구입
    public Text textPopupInfoRubyDataDragonShop;      // 루비 추가량 - 용의 상점
    public Text textPopupInfoRubyDataDevilShop;      // 루비 추가량 - 악마의 권능
    public Text textPopupInfoRubyDataDevilStone;      // 루비 추가량 - 악마의 돌
    public Text textPopupInfoRubyDataTotal;     // 루비 추가량 - 총합

    
    public Text textPopupInfoMagicDefenseDataBasic;     // 방무 - 기본 데이터
    public Text textPopupInfoMagicDefenseDataItem;      // 방무 - 아이템 구입
    public Text textPopupInfoMagicDefenseDataTotal;     // 방무 - 총합
    [Header("[Popup - Skill]")]
    public GameObject[] selectSkill;        // 상점 테두리
    public GameObject[] darkSkill;          // 상점 테두리 - 구입 전 검은색
    public Text textPopupSkillName;         // 설정된 무기명
    public Text textPopupSkillDesc;         // 선택 스킬 설명
    public Text textPopupSkillNextLv;       // 다음 강화시 레벨
    public Text textPopupSkillNextDamage;   // 다음 강화시 공격력
    public Text textPopupSkillNextNeedMana; // 다음 강화시 요구 마나
    public Text textPopupSkillNextPrice;    // 다음 강화시 가격
    public Text textPopupSkillOPenPrice;    // 구입 가격

    public GameObject popupSkillGroupUpgrade;    // 강화 버튼 그룹
    public GameObject popupSkillGroupBuy;        // 구매 버튼 그룹
    public GameObject popupSkillButtonInit;    // 스킬정보 초기화 버튼

    public int popoupSkillIndex;

     
    [Header("[Popup - Arena]")]
    public Text textPopupLevelStage;    // 화면 상단 스테이지
    public Text textPopupArenaStage;    // 팝업 파티의 스테이지 단계    
    public Text textPopupArenaLimit;    // 팝업 파티의 보스 출현 시간
    public Text textPopupArenaWinScore;    // 팝업 파티의 승리시 점수
    public Text textPopupArenaTime;    // 팝업 파티의 제한 시간

    public Image imgPopupArenaSoulStone1;   // 파티 원석1 이미지
    public Image imgPopupArenaSoulStone2;   // 파티 원석2 이미지
    public Image imgPopupArenaSoulStone3;   // 파티 원석3 이미지
    public Text textPopupArenaSoulStone1Grade;   // 파티 원석1 이미지 - 등급
    public Text textPopupArenaSoulStone2Grade;   // 파티 원석2 이미지 - 등급
    public Text textPopupArenaSoulStone3Grade;   // 파티 원석3 이미지 - 등급
    
    public Text textPopupArenaSoulStone1;   // 파티 원석1 세팅 개수
    public Text textPopupArenaSoulStone2;   // 파티 원석2 세팅 개수
    public Text textPopupArenaSoulStone3;   // 파티 원석3 세팅 개수

    public Text textPopupArenaSoulStonePrice; // 파티 원석의 가격
    public Text textPopupArenaSoulStonePoint; // 파티 원석의 아레나 포인트
    public Text textPopupArenaSoulStoneMax; // 파티 원석 개수 최대치
    
    
    [Header("[Popup - HeroShop]")]
    public GameObject[] selectHeroShop;        // 상점 테두리
    public GameObject[] darkHeroShop;          // 상점 테두리 - 구입 전 검은색
    public Text textPopupHeroShopName;         // 설정된 무기명
    public Text textPopupHeroShopDesc;         // 선택 스킬 설명
    public Text textPopupHeroShopPrice;    // 구입 가격
    public Text textPopupHeroShopPoint;    // 구입 가격

    public GameObject popupHeroShopGroupUpgrade;    // 강화 버튼 그룹
    public GameObject popupHeroShopGroupBuy;        // 구매 버튼 그룹

    public int popoupHeroShopIndex;
    
    [Header("[Popup - Boss]")]
    public Text textPopupBossStage;     // 팝업 보스의 스테이지 단계
    public Text textPopupBossLimit;     // 화면 상단 보스 잔여 체력    
    public Text textPopupBossWinScore;  // 팝업 파티의 승리시 점수
    public Text textPopupBossTime;      // 팝업 파티의 제한 시간


    public Text textPopupBossNickName;  // 파티의 닉네임
    
    [Header("[Popup - Weapon]")]

    public Image imgPopupWeaponStone1;   // 무기 원석1 이미지
    public Image imgPopupWeaponStone2;   // 무기 원석2 이미지
    public Image imgPopupWeaponStone3;   // 무기 원석3 이미지
    public Text textPopupWeaponStone1Grade;   // 무기 원석1 - 등급
    public Text textPopupWeaponStone2Grade;   // 무기 원석2 - 등급
    public Text textPopupWeaponStone3Grade;   // 무기 원석3 - 등급
    
    public Text textPopupWeaponStone1;   // 무기 원석1 세팅 개수
    public Text textPopupWeaponStone2;   // 무기 원석2 세팅 개수
    public Text textPopupWeaponStone3;   // 무기 원석3 세팅 개수

    public Text textPopupWeaponStonePrice; // 무기 원석의 가격
    public Text textPopupWeaponStoneMax; // 무기 원석 개수 최대치
    
    public Text textPopupWeaponPower1; //무기 등급 1
    public Text textPopupWeaponPower2; //무기 등급 2
    public Text textPopupWeaponPrice;  // 무기 강화 가격

    public Text textPopupWeaponName1;  // 무기 이름 1
    public Text textPopupWeaponName2;  // 무기 이름 2

    public Image imgPopupWeapon1; // 무기의 이미지 1
    public Image imgPopupWeapon2; // 무기의 이미지 2

    public Image imgPopuppWeaponManaStone1;   // 무기의 마나석 이미지 1
    public Image imgPopuppWeaponManaStone2;   // 무기의 마나석 이미지 2
    public Text textPopupWeaponManaStone1Grade;   // 마나석1 - 등급
    public Text textPopupWeaponManaStone2Grade;   // 마나석1 - 등급
    public Text textPopupWeaponManaStone1;  // 무기의 마나석 개수
    public Text textPopupWeaponManaStone2;  // 무기의 마나석 이미지
    public Text textPopupWeaponManaStoneMax;  // 마나석 개수 최대치
    
    public Text textPopupWeaponTimeLimit; // 남은 시간
    
    [Header("[Popup - Achievement]")]
    public GameObject[] objPopupAchievementItem;   // 보스 인포 화면
    public GameObject[] objPopupAchievementButtonReceive;   // 보상 수령 버튼

    [Header("[Popup - Item]")]
    public GameObject[] selectItem;        // 상점 테두리
    public GameObject[] darkItem;          // 상점 테두리 - 구입 전 검은색
    public Text textPopupItemName;         // 설정된 무기명
    public Text textPopupItemDesc;         // 선택 스킬 설명
    public Text textPopupItemPrice;         // 구입 가격

    public GameObject popupItemGroupUpgrade;    // 강화 버튼 그룹
    public GameObject popupItemGroupBuy;        // 구매 버튼 그룹

    public int popoupItemIndex;

    [Header("[Popup - MagicBook]")]
    public GameObject[] selectMagicBook;        // 상점 테두리
    public GameObject[] darkMagicBook;          // 상점 테두리 - 구입 전 검은색
    public Text textPopupMagicBookName;         // 설정된 무기명
    public Text textPopupMagicBookDesc;         // 선택 스킬 설명
    public Text textPopupMagicBookPrice;    // 구입 가격
    public Text textPopupMagicBookPoint;    // 구입 가격
    public Text textPopupMagicBookPointGet; // 획득 가능 시간

    public int popoupMagicBookIndex;

    [Header("[Popup - DragonShop]")]
    public GameObject[] selectDragonShop;        // 상점 테두리
    public GameObject[] darkDragonShop;          // 상점 테두리 - 구입 전 검은색
    public Text textPopupDragonShopName;         // 설정된 무기명
    public Text textPopupDragonShopDesc;         // 선택 스킬 설명
    public Text textPopupDragonShopPrice;    // 구입 가격
    public Text textPopupDragonShopPoint;    // 구입 가격

    public GameObject popupDragonShopGroupUpgrade;    // 강화 버튼 그룹
    public GameObject popupDragonShopGroupBuy;        // 구매 버튼 그룹

    public int popoupDragonShopIndex;

    [Header("[Popup - GameSetup]")]
    public GameObject popupSetupMusic;    // 배경음 체크
    public GameObject popupSetupSound;    // 효과음 체크

    public GameObject popupSetupShakeScreen;    // 화면흔들림 체크
    public GameObject popupSetupDamageEffect;    // 데미지 이펙트 체크
    public GameObject popupSetupRestart;    // 이어하기 체크
    public GameObject popupSetupArenAutoRestart;    // 아레나 자동 재시작 체크
    public GameObject popupSetupReduceEffect;     // 이펙트 줄이기 체크

    public GameObject popupSetupBtnCoupon;      // 쿠폰 등록버튼
    public GameObject popupSetupBtnCloudSave;      // 클라우드 저장버튼
    public GameObject popupSetupBtnCloudLoad;      // 클라우드 불러오기버튼
    public GameObject popupSetupBtnRecover;      // 구입 내역복구버튼

    public Text popupSetupTextRestart;      // 이어하기 텍스트
    public Text popupSetupTextCloudLoad;      // 클라우드 로드 가능 시간

    [Header("[Popup - Hero]")]
    public Text textPopupHeroStage;     // 팝업 보스의 스테이지 단계
    public Text textPopupHeroName;     // 팝업 보스의 스테이지 단계
    public Text textPopupHeroLimit;     // 화면 상단 보스 잔여 체력    
    public GameObject popoupHeroButtonStart;     // 화면 상단 보스 잔여 체력
    public GameObject objPopupHeroHellMode;   // 지옥 모드 전용 UI
    public Image imgPopupHeroDevilStone1;   // 악마석1 이미지
    public Image imgPopupHeroDevilStone2;   // 악마석2 이미지
    public Image imgPopupHeroDevilStone3;   // 악마석3 이미지
    public Text textPopupHeroDevilStone1Grade;   // 악마석1 이미지 - 등급
    public Text textPopupHeroDevilStone2Grade;   // 악마석2 이미지 - 등급
    public Text textPopupHeroDevilStone3Grade;   // 악마석3 이미지 - 등급
    
    public Text textPopupHeroDevilStone1;   // 악마석1 세팅 개수
    public Text textPopupHeroDevilStone2;   // 악마석2 세팅 개수
    public Text textPopupHeroDevilStone3;   // 악마석3 세팅 개수

    public GameObject objPopupShopReStore;     // 화면 상단 보스 잔여 체력
    public GameObject[] objPopupShopList;     // 상점 리스트
    [Header("[Popup - Coupon]")]
    public InputField popupCouponInputField;     // 쿠폰 입력 필드

    [Header("[Popup - OpenPower]")]
    public InputField popupOpenPowerNameInputField;     // 전투력 보기 닉네임 입력 필드

    [Header("[Popup - BossInfo]")]
    public Text textPopupBossInfoScore;     // 보스 보너스 점수    
    public Text[] textPopupBossInfoArange;     // 보스 보너스 단축 시간
    public Text[] textPopupBossInfoName;     // 보스 이름
    public Text textPopupBossInfoDesc;     // 보스 설명

    [Header("[Popup - Nickname]")]
    public InputField popupNickNameInputField;     // 닉네임 입력 필드
    public bool m_bPopupNickNameReg;            // 닉네임 첫 등록인지 판단 체크

    [Header("[Popup - Ranking]")]
    public GameObject[] textPopupRanking;           // 팝업 Ranking - 랭킹 단어 모음 - 스크롤
    public Text textPopupRankingTitle;      // 팝업 Ranking - 타이틀 명칭
    public Text textPopupRankingSelfRank;      // 팝업 Ranking - 현재 나의 순위 - 스크롤
    public TitleData[] titleDatas;          // 팝업 Ranking - 명호 정보 

    [Header("[Popup - DevilShop]")]
    public GameObject[] selectDevilShop;        // 상점 테두리
    public GameObject[] darkDevilShop;          // 상점 테두리 - 구입 전 검은색
    public Text textPopupDevilShopName;         // 설정된 무기명
    public Text textPopupDevilShopDesc;         // 선택 스킬 설명
    public Text textPopupDevilShopPrice;    // 구입 가격
    public Text textPopupDevilShopPoint;    // 구입 가격

    public GameObject popupDevilShopGroupUpgrade;    // 강화 버튼 그룹
    public GameObject popupDevilShopGroupBuy;        // 구매 버튼 그룹

    public int popoupDevilShopIndex;
    [Header("[Popup - DevilStoneType]")]
    public Text textPopupHeroDevilStoneType1;    // 실버 돌 이름텍스트
    public Text textPopupHeroDevilStoneType2;    // 골드 돌 이름텍스트
    public Text textPopupHeroDevilStoneType3;    // 레드 돌 이름텍스트
    public Text textPopupHeroDevilStoneType4;    // 레인보우 돌 이름텍스트
    public int popoupDevilStoneIndex;
    
    [Header("[Popup - DevilStoneResult]")]
    public Text textPopupHeroDevilStoneResultTitle;    // 악마석 결과텍스트1
    public Text textPopupHeroDevilStoneResultDesc;    // 악마석 결과텍스트2
    public Image imgPopupHeroDevilStoneResultImg;    // 악마석 결과이미지
    public int devilTempGrade;
    public int devilTempSpriteIndex;
    public int devilEffectType1 = 0;
    public int devilEffectType2 = 0;
    public int devilEffectType3 = 0;
    public int devilEffectData1 = 0;
    public int devilEffectData2 = 0;
    public int devilEffectData3 = 0;
    [Header("[Popup - DevilStoneSave]")]
    public int popupDevilStoneSaveTabType = 0; // 노말 = 0, 컬렉션 = 1, 상자 = 2
    public int popupDevilStoneSaveSelectIndex = 0;
    public int popupDevilStoneSaveCollectionIndex = 0;
    public GameObject popupDevilStoneSaveNormalSelect;   // 노말 탭 강조
    public GameObject popupDevilStoneSaveNormalUnSelect;   // 노말 탭 비강조
    public GameObject popupDevilStoneSaveColectionSelect;   // 컬렉션 탭 강조
    public GameObject popupDevilStoneSaveColectionUnSelect;   // 컬렉션 탭 비강조
    public GameObject popupDevilStoneBoxColectionSelect;   // 락커 탭 강조
    public GameObject popupDevilStoneBoxColectionUnSelect;   // 락커 탭 비강조
    public GameObject[] popupDevilStoneSaveSelect;        // 상점 테두리
    public GameObject[] popupDevilStoneSaveImg;          // 아이템 이미지
    public Text textPopupHeroDevilStoneSaveTitle;    // 악마석 정보 제목 텍스트
    public Text textPopupHeroDevilStoneSaveDesc;    // 악마석 정보 설명 텍스트 
    
    public GameObject popupDevilStoneSaveGroupNormal;    // 아이템 그룹
    public GameObject popupDevilStoneSaveGroupCollection;    // 컬렉션 그룹
    public GameObject popupDevilStoneSaveGroupBox;    // 상자 그룹

    public GameObject[] popupDevilStoneSaveCollectionSelect;        // 아이템 테두리
    public GameObject[] popupDevilStoneSaveCollectionImg;          // 아이템 이미지
    public Text textPopupHeroDevilStoneSaveCollectionDesc;    // 컬렉션 설명 텍스트 

    public int popupDevilStoneBoxSelectIndex;
    public GameObject[] popupDevilStoneBoxSelect;        // 상점 테두리
    public GameObject[] popupDevilStoneBoxImg;          // 상점 이미지
    public Text textPopupHeroDevilStoneBoxTitle;    // 스톤 정보 제목 텍스트
    public Text textPopupHeroDevilStoneBoxDesc;    // 스톤 정보 설명 텍스트 

    [Header("[Popup - OpenPowerInfo]")]
    public Text textPopupOpenPowerInfoTitle;     // 닉네임 정보 타이틀
    public Text[] textPopupOpenPowerInfoArange;     // 무기 정보 등급
    public Text[] textPopupOpenPowerInfoName;     // 무기 이름
    
    void Awake()
    {
        popupDevilStoneSaveTabType = 0;
        popupDevilStoneSaveSelectIndex = 0;
        popupDevilStoneSaveCollectionIndex = 0;
        popupDevilStoneBoxSelectIndex = 0;

        // Awake resets the selection indexes and flags every time the scene loads, so no earlier
        // state carries over into the new menu.
        flagEnterGame = 0; // 첫 씬 로딩 한 뒤 btnStart 연출 체크
        m_bPopupNickNameReg = false;
        popoupSkillIndex = 0;//구매
        popoupItemIndex = 0;//구매
        popoupMagicBookIndex = 0;//구매
        m_bShowBuyResultPopup = false;
    }

    // Use this for initialization
    void Start()
    {

        SoundManager.playBgm("bgmMain");
        var rewardImage = imgReward.GetComponent<Image>();
        // Two half-second turns make a full 360-degree turn each second, and SetLoops(-1) repeats
        // it forever. The OnStart callback does nothing.
        DOTween.Sequence()
            .OnStart(() =>
            {
                return;
            })
            .Append(rewardImage.rectTransform.DORotate(new Vector3(0, 0, -180), 0.5f))
            .Append(rewardImage.rectTransform.DORotate(new Vector3(0, 0, -360), 0.5f))
            .Play().SetLoops(-1);

        // The test login runs only when the DEF_TEST_USER_PLAYFAB build flag is set.
        if (GameDef.DEF_TEST_USER_PLAYFAB)
        {
            this.setLogin();
        }
       
        // The refund check runs after the optional test login, once per scene start.
        checkHeroPointReturn();
    }

    // Update is called once per frame
    void Update()
    {
        // The back key is handled only while the menu panel is active. It closes one layer per
        // press, checking from the top down. A message popup comes first, then ranking before rank
        // type, and boss info before boss. If no listed popup is open, the player is asked whether
        // to quit.
        if(UnityEngine.Input.GetKeyDown(KeyCode.Escape) && SceneSingleton<sceneManager>.instance.panelMenu.activeSelf)
        {
            // Pressing back on an open message popup answers Yes. Back does not cancel it.
            if(SceneSingleton<sceneManager>.instance.popupMsg.activeSelf)
            {
                SceneSingleton<sceneManager>.instance.onClickPopupMsgYes();
            }
            else if(this.menuRanking.activeSelf)
            {
                this.onClickPopupRankingClose();
            }
            else if(this.menuRankType.activeSelf)
            {
                this.onClickPopupRankingTypeClose();
            }            
            else if (this.menuBossInfo.activeSelf)
            {
                this.closePopup(this.menuBossInfo);
            }
            else if (this.menuInfo.activeSelf)
            {
                this.onClickPopupInfoClose();
            }
            else if (this.menuDragonShop.activeSelf)
            {
                this.onClickPopupDragonShopClose();
            }
            else if (this.menuMagicBook.activeSelf)
            {
                this.onClickPopupMagicBookClose();
            }
            else if (this.menuDevilShop.activeSelf)
            {
                this.onClickPopupDevilShopClose();
            }
            else if(this.menuBoss.activeSelf)
            {
                this.closePopup(this.menuBoss);
            }
            else if (this.menuItem.activeSelf)
            {
                this.closePopup(this.menuItem);
            }
            else if (this.menuShop.activeSelf)
            {
                this.closePopup(this.menuShop);
            }
            else if (this.menuAchievement.activeSelf)
            {
                this.closePopup(this.menuAchievement);
            }
            else if (this.menuSetup.activeSelf)
            {
                // Settings closes through its own handler instead of closePopup.
                this.onClickPopupSetupClose();
            }
            else if(this.menuDugeon.activeSelf)
            {
                this.closePopup(this.menuDugeon);
            }
            else if (this.menuHero.activeSelf)
            {
                this.closePopup(this.menuHero);
            }
            else if(this.menuArena.activeSelf)
            {
                this.closePopup(this.menuArena);
            }
            else if(this.menuWeapon.activeSelf)
            {
                this.closePopup(this.menuWeapon);
            }
            else if(this.menuSkill.activeSelf)
            {
                this.closePopup(this.menuSkill);
            }
            else if(this.menuCoupon.activeSelf)
            {
                this.closePopup(this.menuCoupon);
            }
            else
            {
                string strMsg = I18NManager.Get("EXIT_GAME");
                SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_YesNo, strMsg, () =>
                {
                    // Kill ends the process immediately, with no save and no Unity quit callbacks.
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                });
            }

            // A back-key frame returns early, so no timers advance on that frame.
            return;
        }

        // Every setTimePass call gets the same delta. Each returned flag means that timer crossed
        // its limit on this frame and the matching popup needs a refresh.
        var timePass = GameManager.deltaTime;
        
        bool passArena = GameManager.setTimePassArena(timePass);
        bool passBoss = GameManager.setTimePassBoss(timePass);
        bool passAdLimit = GameManager.setTimePassAdLimit(timePass);
        bool passHero = GameManager.setTimePassHero(timePass);
        bool passManaStone = GameManager.setTimePassManaStone(timePass);
        bool passCloudLoad = GameManager.setTimePassCloudLoad(timePass);
        bool passMagicBook = GameManager.setTimePassMagicBook(timePass);
        
        // Each hero slot below heroMax keeps its own cleared timer. Only the flag for heroCur
        // forces a hero popup refresh; the other slots just count down.
        for (var i = 0; i < DataManager.cur.heroMax; ++i)
        {
            var passHeroCleared = GameManager.setTimePassHeroCleared(i, timePass);
            if (i == DataManager.cur.heroCur && passHeroCleared == true)
            {
                passHero = true;
            }
        }
        
        if (this.menuSetup.activeSelf == true)
        {
            if (DataManager.cur.timeLoadLimit > 0)
            {
                // Seconds are cut off by the int cast and shown as mm:ss. Example: 125.8 shows as
                // (02:05). Minutes are not wrapped, so 3700 seconds shows as (61:40).
                var sec = (int)DataManager.cur.timeLoadLimit;

                var min = sec / 60;
                var remain = sec % 60;
                this.popupSetupTextCloudLoad.text = "(" + string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", remain) + ")";
            }
        }

        if(this.menuMagicBook.activeSelf == true)
        {
            // When the time reaches 0 the text is not cleared here and keeps its last value. The
            // refresh flagged by passMagicBook runs further down.
            if(DataManager.cur.magicBookTime > 0)
            {
                var sec = (int)DataManager.cur.magicBookTime;

                // The magic book timer uses hh:mm:ss. Example: 3725 seconds shows as 01:02:05.
                var hour = sec / 3600;
                sec %= 3600;

                var min = sec / 60;
                var remain = sec % 60;
                this.textPopupMagicBookPointGet.text = string.Format("{0:D2}", hour) + ":" + string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", remain);
            }
        }

        if (this.menuArena.activeSelf == true)
        {
            // DEF_TEST_ARENA_BOSS hides the arena, boss and hero countdowns while the timers still
            // run.
            if (DataManager.cur.timeArena > 0 && GameDef.DEF_TEST_ARENA_BOSS == false)
            {
                var sec = (int)DataManager.cur.timeArena;

                var min = sec / 60;
                var remain = sec % 60;
                this.textPopupArenaTime.text = "(" + string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", remain) + ")";
            }
        }

        // Unlike the other countdowns, the weapon timer clears its text at zero, so no stale time
        // is left showing.
        if (this.menuWeapon.activeSelf == true)
        {
            var sec = (int)DataManager.cur.timeManaStone;
            var min = sec / 60;
            var remain = sec % 60;
            if (DataManager.cur.timeManaStone > 0)
            {
                this.textPopupWeaponTimeLimit.text = "(" + string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", remain) + ")";    
            }
            else
            {
                this.textPopupWeaponTimeLimit.text = string.Empty;
            }
        }
            

        if (this.menuHero.activeSelf == true)
        {
            // The next-hero countdown shows only when the current hero is the newest one and
            // heroMax is still below DEF_HERO_SIZE - 1, which means another hero can still open.
            if (DataManager.cur.timeHero > 0 && DataManager.cur.heroCur == DataManager.cur.heroMax && DataManager.cur.heroMax < GameDef.DEF_HERO_SIZE - 1 && GameDef.DEF_TEST_ARENA_BOSS == false)
            {
                var sec = (int)DataManager.cur.timeHero;

                var min = sec / 60;
                var remain = sec % 60;
                this.textPopupHeroName.text = string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", remain);
            }
            // When an older hero is selected, its own limit time is shown instead, as hh:mm:ss. It
            // writes to the same text as the countdown above.
            if (DataManager.cur.heroCur != DataManager.cur.heroMax && GameDef.DEF_TEST_ARENA_BOSS == false)
            {
                var tSec = (int)Singleton<DataManager>.instance.getHeroLimitTime(DataManager.cur.heroCur);
                if(tSec > 0)
                {
                    var hour = tSec / 3600;
                    tSec %= 3600;

                    var min = tSec / 60;
                    var remain = tSec % 60;
                    this.textPopupHeroName.text = string.Format("{0:D2}", hour) + ":" + string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", remain);
                }                
            }
        }

        // Refreshes run after the countdown text is written, so on the frame a timer expires the
        // popup rebuilds and can overwrite that text.
        if (this.menuArena.activeSelf == true && passArena == true)
        {
            this.refreshPopupArena();
        }
        
        if(this.menuBoss.activeSelf == true)
        {
            if (DataManager.cur.timeBoss > 0 && GameDef.DEF_TEST_ARENA_BOSS == false)
            {
                var sec = (int)DataManager.cur.timeBoss;

                var min = sec / 60;
                var remain = sec % 60;
                this.textPopupBossTime.text = "(" + string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", remain) + ")";
            }
        }

        if (this.menuBoss.activeSelf == true && passBoss == true)
        {
            this.refreshPopupBoss();
        }

        if (this.menuHero.activeSelf == true && passHero == true)
        {
            this.refreshPopupHero();
        }

        if(this.menuSetup.activeSelf == true && passCloudLoad == true)
        {
            this.refreshCloudLoad();
        }

        if(this.menuMagicBook.activeSelf == true && passMagicBook == true)
        {
            this.refreshPopupMagicBook();
        }

        // The ad countdown is updated even when no popup is open, because textAd sits on the main
        // screen.
        if(DataManager.cur.timeAdLimit > 0)
        {
            var sec = (int)DataManager.cur.timeAdLimit;

            var min = sec / 60;
            var remain = sec % 60;
            textAd.text = string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", remain);
        }

        // The ad button is refreshed only on the frame its limit runs out, not every frame.
        if (passAdLimit == true)
        {
            this.refreshAdButton();
        }
    }

    /// <summary>
    /// Runs the one-time refund only while flagHeroPointReturn is 0. It compares what each item
    /// above level 10 cost under getHeroItemUpgradePrice with what it costs under
    /// getHeroItemUpgradePriceNew, and adds the difference to arenaPoint.
    /// </summary>
    public void checkHeroPointReturn()
    {
        if(DataManager.cur.flagHeroPointReturn == 0)
        {
            var refundPoint = 0;
            var oldTotalPrice = 0.0;
            var newTotalPrice = 0.0;

            for (int i = 0; i < GameDef.DEF_ARENA_SHOP_MAX; ++i)
            {
                int level = Singleton<DataManager>.instance.getHeroItemLv(i);
                
                // Only levels above 10 are counted. Items at level 10 or below add nothing to
                // either total.
                if (level > 10)
                {
                    oldTotalPrice += Singleton<LevelManager>.instance.getHeroItemUpgradePrice(i, level);//유저 데이터
                    newTotalPrice += Singleton<LevelManager>.instance.getHeroItemUpgradePriceNew(i, level);
                }
            }

            // A refund is paid only when the old total is higher. If the new prices cost more, the
            // player keeps their items and loses nothing.
            if (oldTotalPrice > 0 && oldTotalPrice > newTotalPrice)
            {
                // The double total is cast to int, so any fraction is cut off. Example: 1250.7 old
                // against 1000.2 new gives 250 points, not 250.5.
                refundPoint = (int)(oldTotalPrice - newTotalPrice);
                DataManager.cur.arenaPoint += refundPoint;
            }

            // The flag is set and saved even when nothing was refunded, so the check never runs
            // again for this save. If this moved below the popup, or the save were dropped, a
            // restart could pay the refund twice.
            DataManager.cur.flagHeroPointReturn = 1;
            DataManager.saveData(true);

            // The popup shows only when points were actually added, so a player with no refund
            // sees nothing.
            if (refundPoint > 0)
            {
                string strReTurnMsg = string.Format(I18NManager.GetLocalI18N("REBALANCE_SOUL"), refundPoint);
                SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, strReTurnMsg, null);
            }
        }
    }

    /// <summary>
    /// Each menu opener first does nothing while GameManager.isHold is set or a tutorial is
    /// running. This keeps taps from opening popups during those states.
    /// </summary>
    public void onClickMenuInfo()
    {
        if (GameManager.isHold == true)
        {
            return;
        }

        if (SceneSingleton<TutorialManager>.instance.isTutorial() == true)
        {
            return;
        }

        SoundManager.playSFX("click");

        this.refreshPopupInfo();

        this.showPopup(this.menuInfo);
    }
    public void onClickMenuCoupon()
    {
        if (GameManager.isHold == true)
        {
            return;
        }
        
        if (SceneSingleton<TutorialManager>.instance.isTutorial() == true)
        {
            return;
        }

        SoundManager.playSFX("click");

        // The coupon popup is opened from settings, so settings is closed first and only one of
        // them is shown.
        this.closePopup(this.menuSetup);
        this.showPopup(this.menuCoupon);
    }

    public void onClickMenuItem()
    {
        if (GameManager.isHold == true)
        {
            return;
        }
        
        if (SceneSingleton<TutorialManager>.instance.isTutorial() == true)
        {
            return;
        }

        SoundManager.playSFX("click");

        this.refreshPopupItem();
        this.showPopup(this.menuItem);
    }

    public void onClickMenuDragonShop()
    {
        if (GameManager.isHold == true)
        {
            return;
        }

        if (SceneSingleton<TutorialManager>.instance.isTutorial() == true)
        {
            return;
        }
        SoundManager.playSFX("click");

        // The dragon shop opens only when bossMax is at least 20. Below that a warning is shown
        // and nothing opens.
        if (DataManager.cur.bossMax < GameDef.DEF_BOSS_SIZE)
        {
            var strMsg = I18NManager.Get("WARN_WIN_ALL_DRAGON");

            SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, strMsg, null);
            return;
        }

        // The boss popup is closed before the dragon shop is shown, so the two never stack.
        this.closePopup(this.menuBoss);
        
        this.refreshPopupDragonShop();
        this.showPopup(this.menuDragonShop);
    }
}
