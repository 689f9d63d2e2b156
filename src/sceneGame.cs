/*
 * Drives the in-game HUD and popups. Update handles the back key, the one-time arena and boss icon
 * reveals, the open-power charge and fire cycle, and try-count text. The refresh methods copy
 * values from DataManager.cur into texts, sliders and images. Pause, retry, auto and reward
 * buttons are gated on GameManager.isPause and isHold. Retry and reward go through UnityAdManager,
 * or skip the ad when passAd is positive. Leaving a run saves data and returns to the menu through
 * sceneManager, some paths behind a fade. setShowTreasure plays a tweened treasure popup that
 * turns into the reward popup, whose text refreshReward builds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class sceneGame : SceneSingleton<sceneGame> {
	
	public GameObject objBackground;
	public GameObject objStaff;
	public GameObject objStaffTeacher;

	public GameObject objBtnAuto;

	public GameObject objIconArena;
    public GameObject objIconBoss;
	public GameObject objOpenPowerEffect;
	public GameObject[] objIconMagicBookList;
	public GameObject objIconMagicBook;

	/// <summary>
	/// Update shows the matching icon only while its flag is true, then clears the flag, so each
	/// true value reveals the icon once.
	/// </summary>
	public bool m_bCheckArena;
	public bool m_bCheckBoss;

	/// <summary>
	/// Update compares these with DataManager.cur's counts; starting at -1 they differ from any
	/// non-negative saved count.
	/// </summary>
	public int tryCntArena;
	public int tryCntBoss;

	// 팝업
	public GameObject popupPause;
	public GameObject popupRetry;
	public GameObject popupMsgSelectSkill;
	public GameObject popupTreasure;
	public GameObject popupGameReward;
	public GameObject popupGameSetup;

	public GameObject objDevilCharacter;
	public GameObject objDevilEffect;

	// 골드, 코인
	public Text textCoin;
	public Text textGold;
	// 현재 스테이지
	public Text textStage;
	// 오토 배경 이펙트
	public GameObject particleAuto;
	// 경험치
	public Text textEXP;
	public GameObject imageEXP;

	// 마나
	public Text textMP;
	// 레벨
	public Text textLv;
	public Text textTryCnt;
	public GameObject imageMP;
	public GameObject imageOpenPower;

	// 스킬 선택 표시
	public GameObject[] selectSkill;
	// 스킬 잠겨있는 표시
	public GameObject[] darkImgSkill;

	public Slider sliderMp;
	public Slider sliderOpenPower;

	// 게임 플레이 중 팝업
	public Text textPopupMsgSelectSkill; 
	public Text textPopupRewardMsg;
	public Text textPopupRewardCount;

	public GameObject popupRewardObjAd;
	public GameObject popupRewardObjOk;
	public GameObject popupRewardObjOkCenter;
	public Text textPopupRestartTime;

	void Awake()
	{
		tryCntArena = -1;
		tryCntBoss = -1;
		m_bCheckArena = false;
		m_bCheckBoss = false;


		objDevilCharacter.SetActive(false);
		objDevilEffect.SetActive(false);

		// Overwrites any inspector-assigned sliders with the Slider on each image;
		// refreshOpenPower writes through sliderOpenPower.
		sliderMp = imageMP.GetComponent<Slider>();
		sliderOpenPower = imageOpenPower.GetComponent<Slider>();
	}
	void Update () {
		// The back key only acts while the game panel is open. It closes setup first, otherwise
		// resumes from pause, otherwise opens pause unless another popup is showing.
		if (Input.GetKeyDown(KeyCode.Escape) == true) {
			if (SceneSingleton<sceneManager>.instance.panelGame.activeSelf == true) {
				if (popupGameSetup.activeSelf == true) {
					SceneSingleton<sceneMenu>.instance.onClickPopupSetupClose ();
				}else if (popupPause.activeSelf == true) {
					onClickPopupPausResume ();
				} else {
					if (m_bShowPopup == false) {
						onClickMenuPause ();
					}
				}
			}
		}

		if (GameManager.gameType == GameDef.GameType.GameType_Normal && GameManager.isPause == false) {
			// An icon appears only when a try is left, its flag is set and the level has reached
			// that mode's limit.
			if(DataManager.cur.tryCntArena > 0 && m_bCheckArena == true && DataManager.cur.lv >= Singleton<LevelManager>.instance.ARENA_LEVEL_LIMIT){
				objIconArena.SetActive (true);
				m_bCheckArena = false;
			}
			if(DataManager.cur.tryCntBoss > 0 && m_bCheckBoss == true && DataManager.cur.lv >= Singleton<LevelManager>.instance.BOSS_LEVEL_LIMIT){
				objIconBoss.SetActive (true);
				m_bCheckBoss = false;
			}
			// Open power alternates two phases while heroState is positive. Firing counts
			// timeOpenPowerFire down and hides the effect at zero. Charging adds game deltaTime to
			// timeOpenPowerCur until it reaches the wait maximum. For example, with a maximum of
			// 10 and a deltaTime of 0.5, the 20th charging frame fires, shows the effect and
			// resets the charge to 0.
			if(DataManager.cur.heroState > 0){
				if (DataManager.cur.timeOpenPowerFire > 0) {
					DataManager.cur.timeOpenPowerFire -= GameManager.deltaTime;
					if (DataManager.cur.timeOpenPowerFire <= 0) {
						objOpenPowerEffect.SetActive (false);
					}
				} else {
					DataManager.cur.timeOpenPowerCur += GameManager.deltaTime;
					if (DataManager.cur.timeOpenPowerCur >= LevelManager.DEF_OPEN_POWER_TIME_WAIT_MAX) {
						DataManager.cur.timeOpenPowerFire = LevelManager.DEF_OPEN_POWER_TIME_CONTINUE_MAX;
						objOpenPowerEffect.SetActive (true);
						DataManager.cur.timeOpenPowerCur = 0;

						// The notice text comes from PlayerPrefs; nothing is shown when the stored
						// name is empty.
						string strMsg = PlayerPrefs.GetString ("OpenPowerName", string.Empty);
						if (strMsg != null && strMsg.Equals (string.Empty) == false) {
							SceneSingleton<sceneManager>.instance.showPopupNotice (strMsg);
						}
					}

					// Runs only in the charging branch, including the frame that fires with the
					// charge reset to 0, so the slider sits at 0 while firing.
					refreshOpenPower ();
				}
			}
		}

		if (GameManager.isPause == false) {
			if (tryCntArena != DataManager.cur.tryCntArena || tryCntBoss != DataManager.cur.tryCntBoss) {
				refreshTryCnt ();
			}
		}
	}

	public void onClickMenuPause(){
		// Ignored while an ad holds the game or when already paused.
		if (GameManager.isHold == true) {
			return;
		}

		if (GameManager.isPause == true) {
			return;
		}
		SoundManager.playSFX ("click");

		GameManager.isPause = true;
		showPopup (popupPause, ShowType.ShowType_normal);
	}
	public void onClickRetry() {
		// Outside Normal mode, a stuck state ends the run at once with no retry offer. Stuck means
		// no missiles, no coins in flight and enemies still alive.
		if (GameManager.gameType != GameDef.GameType.GameType_Normal) {
			if (Singleton<UnitManager>.instance.m_arrMissileList.Count <= 0 &&
			    Singleton<UnitManager>.instance.m_arrGetCoinList.Count <= 0 &&
			    Singleton<UnitManager>.instance.getLiveEnermyCnt () > 0)
			{
				setGameOver ();
				return;
			}
		}

		// Once a mana refill has been used (count above zero), the next retry ends the game
		// instead of offering another refill.
		if (Singleton<UnitManager>.instance.m_mpRefillCnt > 0) {
			setGameOver ();
			return;
		}

		// In Normal mode the retry popup appears only in the stuck state; otherwise the click does
		// nothing.
		if (Singleton<UnitManager>.instance.m_arrMissileList.Count <= 0 &&
		    Singleton<UnitManager>.instance.m_arrGetCoinList.Count <= 0 &&
		    Singleton<UnitManager>.instance.getLiveEnermyCnt () > 0)
		{
			GameManager.isPause = true;
			showPopup (popupRetry, ShowType.ShowType_normal);
		}
	}
	public void setGameOver(){
		// Pauses and saves before the notice. The mode name defaults to the dungeon string; for
		// example, Arena formats FAIL_TO_CLEAR with the ARENA string.
		GameManager.isPause = true;
		DataManager.saveData (true);

		string strGameName = I18NManager.Get ("DUNGEON");
		if (GameManager.gameType == GameDef.GameType.GameType_Arena) {
			strGameName = I18NManager.Get ("ARENA");
		} else if (GameManager.gameType == GameDef.GameType.GameType_Boss) {
			strGameName = I18NManager.Get ("BOSS");
		}else if (GameManager.gameType == GameDef.GameType.GameType_Hero) {
			strGameName = I18NManager.Get ("HERO");
		}

		string msg = string.Format (I18NManager.GetLocalI18N("FAIL_TO_CLEAR"), strGameName);

		// After the notice a fade-in is passed two callbacks: one clears units and returns to the
		// menu, the other checks achievement rewards.
		SceneSingleton<sceneManager>.instance.showPopupNotice (msg, () => {
			Singleton<FadeManager>.instance.setFadeIn (FadeManager.timeFade, () => {
				Singleton<UnitManager>.instance.removeAll ();
				SceneSingleton<sceneManager>.instance.gotoMenu ();
			}, () => {
				SceneSingleton<sceneMenu>.instance.checkAchievementReceive();
			});
		});
	}
	public void onClickPopupPauseClose(){
		SoundManager.playSFX ("click");

		// Stays paused through the fade; saving, closing the popup and returning to the menu
		// happen inside the fade callback.
		GameManager.isPause = true;
		Singleton<FadeManager>.instance.setFadeIn (FadeManager.timeFade, () => {
			DataManager.saveData(true);
			closePopup (popupPause);
			SceneSingleton<sceneManager>.instance.gotoMenu ();
		}, () => {
			SceneSingleton<sceneMenu>.instance.checkAchievementReceive();
		});
	}
	public void onClickPopupPauseSetup(){
		SoundManager.playSFX ("click");
		m_bShowPopup = false;

		SceneSingleton<sceneMenu>.instance.refreshPopupSetup();
		showPopup (popupGameSetup, ShowType.ShowType_normal);
	}
	public void onClickPopupPausResume(){
		SoundManager.playSFX ("click");
		
		GameManager.isPause = false;
		closePopup (popupPause);
	}
	public void onClickPopupRetryAd(){
		SoundManager.playSFX ("click");

		if (GameManager.isHold == true) {
			return;
		}
		// Counts the refill, fills mana to the maximum, redraws MP and resumes play. It runs
		// immediately or only after a finished ad.
		System.Action refillMana = () => {
			Singleton<UnitManager>.instance.m_mpRefillCnt++;
			DataManager.cur.mpCur = DataManager.cur.mpMax;
			refreshMP ();

			closePopup (popupRetry);
			GameManager.isPause = false;
		};
		// With passAd positive the ad is skipped, but achievementAdCnt still rises, as
		// UnityAdManager does for a finished ad.
		if (DataManager.cur.passAd > 0) {
			DataManager.cur.achievementAdCnt++;
			refillMana ();
		} else {
			Singleton<UnityAdManager>.instance.showAd (() => {
				refillMana ();
			});
		}
	}
	public void onClickPopupRetryHome(){
		SoundManager.playSFX ("click");

		// Leaves with no fade: it saves, pauses and clears units, then switches to the menu and
		// checks achievements in the same call.
		DataManager.saveData(true);
		GameManager.isPause = true;
		Singleton<UnitManager>.instance.removeAll();

		closePopup (popupRetry);
		SceneSingleton<sceneManager>.instance.gotoMenu ();

		SceneSingleton<sceneMenu>.instance.checkAchievementReceive();
	}
	public void onClickPopupGameRewardAd(){
		SoundManager.playSFX ("click");

		if (GameManager.isHold == true) {
			return;
		}
		// After the flag is set, refreshReward triples the amounts and swaps the ad and side OK
		// buttons for the centered OK.
		System.Action tripleReward = () => {
			Singleton<UnitManager>.instance.m_bGet3xTreasure = true;
			refreshReward ();
		};
		if (DataManager.cur.passAd > 0) {
			DataManager.cur.achievementAdCnt++;
			tripleReward ();
		} else {
			Singleton<UnityAdManager>.instance.showAd (() => {
				tripleReward ();
			});
		}
	}
	public void onClickPopupGameRewardOk(){
		SoundManager.playSFX ("click");

		closePopup (popupGameReward);
		// Closing the reward popup hands the payout step to UnitManager.setMakeRewardGold.
		Singleton<UnitManager>.instance.setMakeRewardGold ();
	}
	// 갱신
	public void refresh(){
		refreshCoin ();
		refreshEXP ();
		refreshMP ();
		refreshStage ();
		refreshSkill ();
		refreshAuto ();
		refreshLv ();
		refreshTryCnt ();

		// The Auto button is offered only in Normal mode.
		if (GameManager.gameType == GameDef.GameType.GameType_Normal) {
			objBtnAuto.SetActive (true);
		} else {
			objBtnAuto.SetActive (false);
		}
	}
	public void refreshCoin(){
		// textCoin shows coin and textGold shows ruby, each with its own MoneyType format.
		textCoin.text = Singleton<MoneyManager>.instance.getMoney (DataManager.cur.coin, MoneyManager.GameType.MoneyType_Three);
		textGold.text = Singleton<MoneyManager>.instance.getMoney (DataManager.cur.ruby, MoneyManager.GameType.MoneyType_One);
	}
	public void refreshTryCnt(){
		string msg = string.Empty;

		// Produces two lines such as "ARENA:3" and "BOSS:1", with localized labels.
		msg = msg + I18NManager.Get ("ARENA") + ":" + DataManager.cur.tryCntArena;
		msg = msg + "\n";
		msg = msg + I18NManager.Get ("BOSS") + ":" +DataManager.cur.tryCntBoss;

		textTryCnt.text = msg;
	}
	public void refreshPopupRetryTime () {
		// The countdown is shown only when passAd or restart is positive. For example, a remaining
		// time of 125.7 truncates to 125, which displays as "(02:05)".
		if (DataManager.cur.passAd > 0 || DataManager.cur.restart > 0) {
			int timeSec = (int) (GameDef.DEF_RESTART_TIME_MAX - Singleton<UnitManager> .instance.m_timeAutoRestart);

			int min = timeSec / 60;
			int sec = timeSec % 60;
			textPopupRestartTime.text = "(" + string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", sec) + ")";
		} else {
			textPopupRestartTime.text = string.Empty;
		}
	}
	public void refreshReward() {
		string unitGold = " " + I18NManager.Get ("GOLD");
		string unitRuby = " " + I18NManager.Get ("RUBY");

		int stage = DataManager.cur.stageCur;
        double rewardCoin = Singleton<UnitManager>.instance.m_rewardCoin;
		double rewardRuby = Singleton<UnitManager>.instance.m_rewardRuby;

		// Soul-stone flags scale the base coin and ruby rewards before any bonus or tripling.
		if (Singleton<UnitManager>.instance.m_bGetSpecialCoin == true) {
			rewardCoin *= LevelManager.SOUL_STONE_EFFECT_COIN_RATE;
		}
		if (Singleton<UnitManager>.instance.m_bGetSpecialRuby == true) {
			rewardRuby *= LevelManager.SOUL_STONE_EFFECT_RUBY_RATE;
		}

		double addItemRuby = Singleton<LevelManager>.instance.getItemAddGetRuby ();
		double addDragonItemRuby = Singleton<LevelManager>.instance.getDragonItemAddGetRuby ();
		double addDevilShopRuby = Singleton<LevelManager>.instance.getDevilShopAddRuby ();
		double addDevilStone = Singleton<LevelManager>.instance.getDevilStoneAddRuby ();

		// The ruby bonus adds the item, dragon item and devil shop amounts.
		double rubyBonus = addItemRuby + addDragonItemRuby + addDevilShopRuby;

		// Tripling scales the base and the bonus alike. For example, ruby 10 with bonus 2 becomes
		// 30 and 6.
		if (Singleton<UnitManager>.instance.m_bGet3xTreasure == true) {
			rewardCoin *= 3;
			rewardRuby *= 3;
			rubyBonus *= 3;

			popupRewardObjAd.SetActive (false);
			popupRewardObjOk.SetActive (false);
			popupRewardObjOkCenter.SetActive (true);
		} else {
			popupRewardObjAd.SetActive (true);
			popupRewardObjOk.SetActive (true);
			popupRewardObjOkCenter.SetActive (false);
		}

		string coinLine = Util.GetColorText (Singleton<MoneyManager>.instance.getMoney (rewardCoin, MoneyManager.GameType.MoneyType_One) + unitGold,
								 GameDef.DEF_COIN_COLOR);


		string rubyLine = string.Empty;
		// With a bonus, the line shows the total and the bonus separately; the tripled example
		// reads 36(+6) followed by the ruby unit.
		if (rubyBonus > 0) {
			rubyLine = Util.GetColorText (Singleton<MoneyManager>.instance.getMoney (rewardRuby + rubyBonus, MoneyManager.GameType.MoneyType_Zero)
										+ "(+" + rubyBonus + ")"
										+ unitRuby, GameDef.DEF_RUBY_COLOR);
		} else {
			rubyLine = Util.GetColorText (Singleton<MoneyManager>.instance.getMoney (rewardRuby, MoneyManager.GameType.MoneyType_Zero)
										+ unitRuby, GameDef.DEF_RUBY_COLOR);
		}

		textPopupRewardMsg.text = coinLine + "\n" + rubyLine;
	}
	public void refreshEXP() {
		double dataExp = DataManager.cur.expCur;
		double dataExpMax = DataManager.cur.expMax;

		// The percentage is truncated. For example, 30 of 120 gives 25%, and 0.999 of the maximum
		// gives 99%. The slider gets the same 0–100 number.
		int per = (int)((float)(dataExp/dataExpMax) * 100f);

		textEXP.text = per.ToString() + "%";

		Slider sliderExp = imageEXP.GetComponent<Slider>();
		sliderExp.value = per;
	}
	public void refreshMP() {
		double mp = DataManager.cur.mpCur;
		double mpMax = DataManager.cur.mpMax;
		// Unlike EXP, MP is not truncated. For example, 45 of 60 sets the slider to 75.
		float per = (float)(mp / mpMax);

		textMP.text = Singleton<MoneyManager>.instance.getMoney (mp, MoneyManager.GameType.MoneyType_One) + "/" + Singleton<MoneyManager>.instance.getMoney (mpMax, MoneyManager.GameType.MoneyType_One);

        Slider imageMp = imageMP.GetComponent<Slider>();
		imageMp.value = per * 100;
	}
	public void refreshOpenPower() {
		double waitTime = DataManager.cur.timeOpenPowerCur;
		double waitTimeMax = LevelManager.DEF_OPEN_POWER_TIME_WAIT_MAX;
		// The charge fraction is shown as 0–100 on the open-power slider.
		float per = (float)(waitTime / waitTimeMax);

		sliderOpenPower.value = per * 100;
	}
	public void refreshStage(){
		// Stored progress indexes start at 0, so each is shown plus one; an unmatched mode falls
		// through to "Stage : 0".
		int stage = 0;
		if (GameManager.gameType == GameDef.GameType.GameType_Normal) {
			stage = DataManager.cur.stageCur + 1;
		} else if (GameManager.gameType == GameDef.GameType.GameType_Arena) {
			stage = DataManager.cur.arenaCur + 1;
		} else if (GameManager.gameType == GameDef.GameType.GameType_Boss) {
			stage = DataManager.cur.bossCur + 1;
		}else if (GameManager.gameType == GameDef.GameType.GameType_Hero) {
			stage = DataManager.cur.heroCur + 1;
		}

		if (GameManager.gameType == GameDef.GameType.GameType_Boss) {
			textStage.text = I18NManager.Get ("BOSS") + " : "+ stage;
		} else if (GameManager.gameType == GameDef.GameType.GameType_Arena) {
			textStage.text = I18NManager.Get ("ARENA") + " : "+ stage;
		} else if (GameManager.gameType == GameDef.GameType.GameType_Hero) {
			textStage.text = I18NManager.Get ("HERO") + " : "+ stage;
		} else {
			textStage.text = "Stage : "+ stage;
		}
	}
	public void setStageSetting() {
		// Refills mana and sets the EXP maximum for the current level; gotoGame calls this before
		// refresh so the HUD reads these values.
		int lv = DataManager.cur.lv;
		DataManager.cur.mpCur = DataManager.cur.mpMax;
		DataManager.cur.expMax = Singleton<LevelManager>.instance.getNextExp(lv);
	}
	public void refreshSkill(){
		// Only the slot whose index equals skillOpenCur is highlighted; none is highlighted if
		// that index is outside the array.
		for (int i = 0; i < selectSkill.Length; i++) {
			// 선택되어 있는 이미지
			GameObject selectImage = selectSkill[i];
			if (DataManager.cur.skillOpenCur == i) {
				selectImage.SetActive (true);
			} else {
				selectImage.SetActive (false);
			}
		}

		for (int i = 0; i < darkImgSkill.Length; i++) {
			// 잠김 이미지
			GameObject lockImage = darkImgSkill[i];
			// The lock overlay stays on while the skill's level is 0 or below.
			int lvSkill = Singleton<DataManager>.instance.getSkillLv (i);
			if (lvSkill > 0) {
				lockImage.SetActive (false);
			} else {
				lockImage.SetActive (true);
			}
		}
	}
	public void showPopupMsgSkillInfo(int skill){
		int lv = Singleton<DataManager>.instance.getSkillLv (skill);

		double damage = Singleton<LevelManager>.instance.getSkillPower (skill, lv);
		double needMana = Singleton<LevelManager>.instance.getMPBySkill (skill);

		// The name key is one-based, so skill 0 reads SKILL_NAME_1. Damage is a fraction shown as
		// a percent, for example 1.5 becomes 150%.
		string msg = " Lv." + lv + " " + I18NManager.GetLocalI18N ("SKILL_NAME_" + (skill + 1)) + "\n";//스킬 이름
		msg = msg + I18NManager.GetLocalI18N ("NEED_MANA") + Singleton<MoneyManager>.instance.getMoney(needMana, MoneyManager.GameType.MoneyType_One) + "\n";
		msg = msg + I18NManager.GetLocalI18N ("DAMAGE") + Singleton<MoneyManager>.instance.getMoney(damage * 100, MoneyManager.GameType.MoneyType_One) + "%"; 

		textPopupMsgSelectSkill.text = msg;

		// Shown as a timed message with a 0.7 second wait.
		showPopupMsg (popupMsgSelectSkill, null, 0.7f, ShowType.ShowType_normal);
	}
	public void refreshAuto(){
		if (GameManager.gameType != GameDef.GameType.GameType_Normal) {
			particleAuto.SetActive (false);
			return;
		}
		if (DataManager.cur.auto == 0) {
			particleAuto.SetActive (false);
		} else {
			particleAuto.SetActive (true);
		}
	}
	public void refreshLv(){
		textLv.text = "Lv." + (DataManager.cur.lv + 1);
	}
	public void setSelectSkill(int skill){
		if (GameManager.isPause == true) {
			return;
		}
		// Selection is refused while paused or while a popup is showing.
		if (SceneSingleton<sceneGame>.instance.m_bShowPopup == true) {
			return;
		}

		int lv = Singleton<DataManager>.instance.getSkillLv (skill);
		// DEF_TEST_SKILL lets locked skills be selected and inspected.
		if (lv > 0 || GameDef.DEF_TEST_SKILL == true) {
			SceneSingleton<sceneGame>.instance.showPopupMsgSkillInfo (skill);
			DataManager.cur.skillOpenCur = skill;
			refreshSkill ();
		} else {
			// 스킬 미개봉 입니다.
			string msg = I18NManager.GetLocalI18N ("NOT_OPEN_SKILL");
			SceneSingleton<sceneManager>.instance.showPopupNotice (msg);
		}
	}
	public void onClickGameSkillByIndex(int num){
		setSelectSkill (num);
	}

	public void refreshBackGround() {
		SpriteRenderer objBgImg = objBackground.GetComponent<SpriteRenderer>();
		SpriteRenderer objImage = objStaff.GetComponent<SpriteRenderer>();

		// Each mode's background uses that mode's own progress index; the staff sprite follows the
		// weapon level.
		if (GameManager.gameType == GameDef.GameType.GameType_Normal) {
			objBgImg.sprite = Singleton<ResourceManager>.instance.getBackgroundNormal (DataManager.cur.stageCur);
		}else if (GameManager.gameType == GameDef.GameType.GameType_Arena) {
			objBgImg.sprite = Singleton<ResourceManager>.instance.getBackgroundArena (DataManager.cur.arenaCur);
		}else if (GameManager.gameType == GameDef.GameType.GameType_Boss) {
			objBgImg.sprite = Singleton<ResourceManager>.instance.getBackgroundBoss (DataManager.cur.bossCur);
		}else if (GameManager.gameType == GameDef.GameType.GameType_Hero) {
			objBgImg.sprite = Singleton<ResourceManager>.instance.getBackgroundBoss (DataManager.cur.heroCur);
		}


		objImage.sprite = Singleton<ResourceManager>.instance.getStaff (DataManager.cur.lvWeapon);
	}
	public void onClickGameAuto(){
		if (GameManager.isPause == true) {
			return;
		}
		if (GameManager.isHold == true) {
			return;
		}

		// Auto can only be toggled when nothing is paused, held or popped up.
		if (SceneSingleton<sceneGame>.instance.m_bShowPopup == true) {
			return;
		}

		int autoMode = DataManager.cur.auto;
		// 1 - x flips 0 to 1 and 1 to 0.
		autoMode = 1 - autoMode;
		DataManager.cur.auto = autoMode;
		refreshAuto ();
	}
	public void setShowTreasure(){
		// The ad option for triple reward appears only in Normal mode without passAd; otherwise
		// only the centered OK shows.
		if (GameManager.gameType == GameDef.GameType.GameType_Normal &&
			DataManager.cur.passAd <= 0) {
			popupRewardObjAd.SetActive (true);
			popupRewardObjOk.SetActive (true);
			popupRewardObjOkCenter.SetActive (false);
		} else {
			popupRewardObjAd.SetActive (false);
			popupRewardObjOk.SetActive (false);
			popupRewardObjOkCenter.SetActive (true);
		}

		float popScaleTime = 1.07f;
		float popTime1 = 0.1f;
		float popTime2 = 0.12f;
		float popTime3 = 1.0f;

		// Speed-ups shorten the pop timings. For example, timeScale 2 gives 0.05, 0.06 and 0.5
		// seconds; at 1 or below the timings are unchanged.
		if (GameManager.timeScale > 1) {
			popTime1 /= GameManager.timeScale;
			popTime2 /= GameManager.timeScale;
			popTime3 /= GameManager.timeScale;
		}

		// Both popups start at half scale so each one grows into view.
		popupTreasure.transform.localScale = new Vector3 (0.5f, 0.5f, 0);
		popupGameReward.transform.localScale = new Vector3 (0.5f, 0.5f, 0);

		popupTreasure.SetActive (true);

		var seq = DOTween.Sequence();
		// Overshoots to 1.07 scale, then settles back to 1.
		seq.Append (popupTreasure.transform.DOScale (new Vector3 (popScaleTime, popScaleTime, 0), popTime1));
		seq.Append (popupTreasure.transform.DOScale (new Vector3 (1.0f, 1.0f, 0), popTime2));

		seq.AppendInterval (popTime3);
		// After the pause the treasure gives way to the reward, which then pops.
		seq.AppendCallback (() => {
			popupTreasure.SetActive (false);
			popupGameReward.SetActive (true);
		});

		seq.Append (popupGameReward.transform.DOScale (new Vector3 (popScaleTime, popScaleTime, 0), popTime1));
		seq.Append (popupGameReward.transform.DOScale (new Vector3 (1.0f, 1.0f, 0), popTime2));
	}
}
