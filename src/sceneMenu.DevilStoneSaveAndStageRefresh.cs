/*
 * Fills the menu scene's popups from the player state held in DataManager, and makes PlayFab
 * title-data requests that can change that state. The soul stone popups read the save storage, the
 * box and the three equipped slots. getDevilStoneEffectString turns each effect into text for both
 * the selected-stone panel and the new-stone popup. refresh redraws the top bar and then starts
 * setVersionCheck, which checks the version and rebuilds the ban list. setCheckRecover overwrites
 * player fields from title data, saves, and calls refresh again. The boss, mana and arena info
 * popups all write into the same set of text fields, so whichever runs last decides what they
 * show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class sceneMenu : SceneSingleton<sceneMenu> {

	// 소울스톤 컬렉션 완성 체크 ( 소울스톤 컬렉션 완성시 ) - LineNum은 소울스톤 라인의 번호 (0,1,2)
	public bool popupDevilStoneSaveCollectionGetSetItem(int lineNum) {
		// LineNum이 0일 경우 1,2,3 타입의 레전드 소울스톤을 찾아서 판단 여부를 결정

		int nCollectionCheckArray1 = 0;
		// Three flags, one for each column of the requested line. A flag goes to 1 once a
		// legendary stone of that column's type turns up in the save storage, the equipped slots
		// or the box. Flags are never reset, so a stone found in any one of these places is
		// enough.
		int nCollectionCheckArray2 = 0;
		int nCollectionCheckArray3 = 0;


		// When the test flag is on, the check returns true before any inventory is read.
		if( GameDef.DEF_TEST_DEVILSTONE_TEST ) {
			// 테스트용 컬렉션 완성
			return true;
        }

		// 1. 소울스톤 저장소 스톤 체크
		int nCnt = DataManager.cur.devilStoneSaveCnt;
		// Scans the save storage. The wanted types are lineNum*3 + 1, + 2 and + 3; for lineNum 1
		// these are 4, 5 and 6. A legendary stone of type 5 sets only the second flag. Stones
		// below legendary grade are ignored whatever their type.
		for(int i=0;i<nCnt;i++) {
			int grade = DataManager.getDevilSaveGrade( i );
			int type = DataManager.getDevilSaveType(i);

			if(grade == (int)GameDef.DevilStoneGrade.DevilStoneGrade_Legend) {
				// 저장소 소울스톤이 레전드인경우
				//type - 정령, 영혼,    Base
				//		1  2  3 ( 1, 2,  3 )
				//    	4  5  6 ( 4, 5,  6 )
				//    	7  8  9 ( 7, 8,  9 )
				// 정령 계열
				if(type == (lineNum * 3) + 1) {
					nCollectionCheckArray1 = 1;
				}

				// 영혼 계열
				if(type == (lineNum * 3) + 2) {
					nCollectionCheckArray2 = 1;
				}

				// Base 계열
				if(type == (lineNum * 3) + 3) {
					nCollectionCheckArray3 = 1;
				}
			}
		}

		// 2. 장착 소울스톤 체크
		int devil_01 = DataManager.getDevilType(0);
		int devil_02 = DataManager.getDevilType(1);
		int devil_03 = DataManager.getDevilType(2);

		int devil_01_Grade = DataManager.getDevilGrade(0);
		int devil_02_Grade = DataManager.getDevilGrade(1);
		int devil_03_Grade = DataManager.getDevilGrade(2);

		// Each equipped slot is judged by its own grade. A legendary stone in slot 0 counts, but a
		// lower-grade stone of a wanted type in slot 1 adds nothing.
		if(devil_01_Grade == (int)GameDef.DevilStoneGrade.DevilStoneGrade_Legend) {
			if(devil_01 == (lineNum * 3) + 1) {
				nCollectionCheckArray1 = 1;
			}
			if(devil_01 == (lineNum * 3) + 2) {
				nCollectionCheckArray2 = 1;
            }
			if(devil_01 == (lineNum * 3) + 3) {
				nCollectionCheckArray3 = 1;
			}
		}
		if(devil_02_Grade == (int)GameDef.DevilStoneGrade.DevilStoneGrade_Legend) {
			if(devil_02 == (lineNum * 3) + 1) {
				nCollectionCheckArray1 = 1;
			}
			if(devil_02 == (lineNum * 3) + 2) {
				nCollectionCheckArray2 = 1;
			}
			if(devil_02 == (lineNum * 3) + 3) {
				nCollectionCheckArray3 = 1;
			}
		}
		if(devil_03_Grade == (int)GameDef.DevilStoneGrade.DevilStoneGrade_Legend) {
			if(devil_03 == (lineNum * 3) + 1) {
				nCollectionCheckArray1 = 1;
			}
			if(devil_03 == (lineNum * 3) + 2) {
				nCollectionCheckArray2 = 1;
			}
			if(devil_03 == (lineNum * 3) + 3) {
				nCollectionCheckArray3 = 1;
			}
		}

		// BOX 소울스톤 인벤토리 체크
		nCnt = DataManager.cur.devilStoneBoxCnt;
		// The box uses the same type rule as the save storage. Its length comes from
		// devilStoneBoxCnt, which is separate from devilStoneSaveCnt.
		for(int i=0;i<nCnt;i++) {
			int grade = DataManager.getDevilBoxGrade( i );
			int type = DataManager.getDevilBoxType(i);

			if(grade == (int)GameDef.DevilStoneGrade.DevilStoneGrade_Legend) {
				// 저장소 소울스톤이 레전드인경우
				//type - 정령, 영혼,    Base
				//		1  2  3 ( 1, 2,  3 )
				//    	4  5  6 ( 4, 5,  6 )
				//    	7  8  9 ( 7, 8,  9 )
				// 정령 계열
				if(type == (lineNum * 3) + 1) {
					nCollectionCheckArray1 = 1;
				}

				// 영혼 계열
				if(type == (lineNum * 3) + 2) {
					nCollectionCheckArray2 = 1;
				}

				// Base 계열
				if(type == (lineNum * 3) + 3) {
					nCollectionCheckArray3 = 1;
				}
			}
		}

		// All three columns must be found. For example, legendary types 1 and 2 without type 3
		// gives false for lineNum 0. Several stones of one type never count twice, because each
		// flag only ever holds 0 or 1.
		if( nCollectionCheckArray1 > 0  && nCollectionCheckArray2 > 0 && nCollectionCheckArray3 > 0) {
			// Line에 해당하는 모든 Index의 소울스톤을 가지고 있는 경우
			return true;
        }

		return false;


	}



	/// <summary>
	/// 소울스톤 팝업이 ON 되었을때 , 현재 보고있는 저장소의 정보를 갱신합니다.
	/// </summary>
	public void refreshPopupDevilStoneSaveSelectInfo() {
		// 타입과 그레이드 표시는 선택시에만 보일 수 있도록 수정
		textPopupHeroDevilStoneSaveTitle.text = string.Empty;
		// Both labels are cleared first. If no stored stone matches the selected index, the panel
		// then stays blank instead of showing the previous selection.
		textPopupHeroDevilStoneSaveDesc.text = string.Empty;

		// 저장된 소울스톤이 없을 경우는 모든 인덱스를 제외해 줍니다
		if(DataManager.cur.devilStoneSaveCnt == 0) {
			// When the storage is empty, every selection marker is hidden.
			for(int i=0; i<popupDevilStoneSaveSelect.Length; i++) {
				popupDevilStoneSaveSelect [i].SetActive(false);
			}
		}


		// 홀더별 이미지 갱신
		for(int i=0; i<popupDevilStoneSaveSelect.Length; i++) {

			// 홀더가 갯수(8)만큼 나오고 저장된 소울스톤은 인덱스(0~7)이므로 최대 큰 차이는 없다.
			GameObject obj_holder = popupDevilStoneSaveSelect [i];
			GameObject obj_img = popupDevilStoneSaveImg [i];

			// i는 인덱스 0~7
			if (i < DataManager.cur.devilStoneSaveCnt) {
				// Only the slot equal to popupDevilStoneSaveSelectIndex turns its marker on and
				// fills the labels. If the selected index is at or past the count (for example,
				// index 5 with 3 stones stored), every marker stays off and the labels stay empty.
				if(i == popupDevilStoneSaveSelectIndex){
					popupDevilStoneSaveSelect [i].SetActive (true);
					int type = DataManager.getDevilSaveType (i);
					int Grade = DataManager.getDevilSaveGrade (i);
					int effectType1 = DataManager.getDevilSaveEffectType (i, 0);
					int effectType2 = DataManager.getDevilSaveEffectType (i, 1);
					int effectType3 = DataManager.getDevilSaveEffectType (i, 2);
					int effectData1 = DataManager.getDevilSaveEffectData(i, 0);
					int effectData2 = DataManager.getDevilSaveEffectData(i, 1);
					int effectData3 = DataManager.getDevilSaveEffectData(i, 2);

					// 선택된 인덱스 소울스톤의 효과 표시
					textPopupHeroDevilStoneSaveTitle.text = I18NManager.Get("DEVILSTONE") + "\n(" + I18NManager.Get("DEVILSTONE_GRADE_" + Grade) + ")";
					string effectText = string.Empty;

					// The three effects are joined with newlines in effect slot order 0, 1, 2.
					// Each int value is widened to double when passed to
					// getDevilStoneEffectString.
					effectText += getDevilStoneEffectString (effectType1, effectData1);
					effectText += "\n";
					effectText += getDevilStoneEffectString (effectType2, effectData2);
					effectText += "\n";
					effectText += getDevilStoneEffectString (effectType3, effectData3);
					textPopupHeroDevilStoneSaveDesc.text = effectText;
				} else {
					
					popupDevilStoneSaveSelect [i].SetActive (false);

				}
			}
			else{
				popupDevilStoneSaveSelect [i].SetActive (false);
			}
		}


	}

	/// <summary>
	/// 소울스톤 팝업이 ON 되었을때  저장소의 기본상태를 초기화 해줍니다.
	/// </summary>
	public void refreshPopupDevilStoneSaveNormal() {
		// 타입과 그레이드 표시는 선택시에만 보일 수 있도록 수정

		// 비어있는 저장소는 표시를 처리해 줍니다
		if (DataManager.cur.devilStoneSaveCnt == 0) {
			// Only the stone images are hidden here; the selection markers belong to
			// refreshPopupDevilStoneSaveSelectInfo. The loop runs over the marker array's length,
			// so the image array must be at least as long.
			for (int i = 0; i < popupDevilStoneSaveSelect.Length; i++) {

				popupDevilStoneSaveImg [i].SetActive (false);
			}
		}
		// 홀더별 이미지 갱신
		else {

			for(int i=0; i<popupDevilStoneSaveSelect.Length; i++) {

				// 홀더가 갯수(8)만큼 나오고 저장된 소울스톤은 인덱스(0~7)이므로 최대 큰 차이는 없다.
				GameObject obj_holder = popupDevilStoneSaveSelect [i];
				GameObject obj_img = popupDevilStoneSaveImg [i];

				// i는 인덱스 0~7
				if (i < DataManager.cur.devilStoneSaveCnt) {
					// Slots below the stored count get their image turned on and a sprite picked
					// by ResourceManager from both the stone's type and its grade.
					popupDevilStoneSaveImg[i].SetActive(true);

					int type = DataManager.getDevilSaveType (i);
					int Grade = DataManager.getDevilSaveGrade (i);


					Image img = obj_img.GetComponent<Image>();
					img.sprite = Singleton<ResourceManager>.instance.getDevilStoneByType(type, Grade);
				}
				else{
					popupDevilStoneSaveImg [i].SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// 소울스톤 팝업이 ON 되었을때  현재 보고있는 저장소의 정보를 갱신합니다.
	/// </summary>
	public void refreshPopupDevilStoneSaveBox() {
		// 타입과 그레이드 표시는 선택시에만 보일 수 있도록 수정

		// 비어있는 저장소는 표시를 처리해 줍니다
		if(DataManager.cur.devilStoneBoxCnt == 0) {
			// Box version of the same rule. With an empty box every box image is hidden, and the
			// loop bound comes from the box marker array's length.
			for(int i=0; i<popupDevilStoneBoxSelect.Length; i++) {
				popupDevilStoneBoxImg [i].SetActive (false);
			}

		}
		// 홀더별 이미지 갱신
		else {



			for(int i=0; i<popupDevilStoneBoxSelect.Length; i++) {

				// 홀더가 갯수(8)만큼 나오고 저장된 소울스톤은 인덱스(0~7)이므로 최대 큰 차이는 없다.
				GameObject obj_holder = popupDevilStoneBoxSelect [i];
				GameObject obj_img = popupDevilStoneBoxImg [i];

				// i는 인덱스 0~7
				if (i < DataManager.cur.devilStoneBoxCnt) {
					// Filled box slots show the sprite for their type and grade; slots past
					// devilStoneBoxCnt are hidden.
					popupDevilStoneBoxImg[i].SetActive(true);
					int type = DataManager.getDevilBoxType (i);
					int Grade = DataManager.getDevilBoxGrade (i);




					Image img = obj_img.GetComponent<Image>();
					img.sprite = Singleton<ResourceManager>.instance.getDevilStoneByType(type, Grade);

				}
				else{
					popupDevilStoneBoxImg [i].SetActive (false);
				}
			}
		}

		// Unlike the save-storage refresh, this one ends by refreshing the selected-box info. One
		// call therefore updates both the images and the info panel.
		refreshPopupDevilStoneSaveBoxSelectInfo();
	}

	/// <summary>
	/// 소울스톤 BOX에 새로운 스톤을 획득 했을 경우 GET 팝업을 표시 합니다
	/// </summary>
	public void refreshPopupDevilStoneGetNew() {

		// Reads the pending stone from the devilTemp and devilEffect fields, which must already be
		// filled before this call. The sprite uses devilTempSpriteIndex as its type argument
		// together with devilTempGrade.
		textPopupHeroDevilStoneResultTitle.text = I18NManager.Get("DEVILSTONE")+"\n(" + I18NManager.Get("DEVILSTONE_GRADE_"+devilTempGrade) +")";
		string effectText = string.Empty;

		effectText += getDevilStoneEffectString (devilEffectType1, devilEffectData1);
		effectText += "\n";
		effectText += getDevilStoneEffectString (devilEffectType2, devilEffectData2);
		effectText += "\n";
		effectText += getDevilStoneEffectString (devilEffectType3, devilEffectData3);
		textPopupHeroDevilStoneResultDesc.text = effectText;

		imgPopupHeroDevilStoneResultImg.sprite = Singleton<ResourceManager>.instance.getDevilStoneByType(devilTempSpriteIndex, devilTempGrade);
	}

	/// <summary>
	/// 각 소울스톤 효과 타입별 String을 가져옵니다
	/// </summary>
	/// <returns>The effect string.</returns>
	public string getDevilStoneEffectString(int type , double data) {
		// The label is picked by effect type 0 to 10. Any other type leaves the label empty, but
		// the value part is still appended, so type 12 with data 5 gives " : 5%".
		string effectStr = string.Empty;

		// 0: 마력 1:치명타 데미지 2:골드 3:경험치 4:루비 5:원한 6:드래곤스톤 7:스킬 8:데빌 파워지속시간 9:데빌 파워발동확률 10:치명타 확률
		// 효과
		if (type == 0)
			effectStr = I18NManager.Get ("MAGIC_POWER");
		else if (type == 1)
			effectStr = I18NManager.Get ("CRITICAL_DAMAGE");
		else if (type == 2)
			effectStr = I18NManager.Get ("GET_GOLD");
		else if (type == 3)
			effectStr = I18NManager.Get ("ADD_EXP");
		else if (type == 4)
			effectStr = I18NManager.Get ("GET_RUBY");
		else if (type == 5)
			effectStr = I18NManager.Get ("REVENGE_POWER");
		else if (type == 6)
			effectStr = I18NManager.Get ("DRAGON_STONE");
		else if (type == 7)
			effectStr = I18NManager.Get ("SKILL");
		else if (type == 8)
			effectStr = I18NManager.Get ("DEVIL_POWER_TIME");
		else if (type == 9)
			effectStr = I18NManager.Get ("DEVIL_POWER_RATE");
		else if (type == 10)
			effectStr = I18NManager.Get ("CRITICAL_RATE");


		// 숫자 표시 str
		effectStr += " : ";
		// Type 4 adds the count word, type 7 a plus sign, and every other type a percent sign. For
		// example, type 7 with data 2 gives the skill label followed by " : +2". A double with no
		// fraction prints without decimals.
		if (type == 4) {
			// 루비의 경우 개수
			effectStr += data + I18NManager.Get ("COUNT");
		}
		else if (type == 7) {
			// 스킬의 경우 레벨
			effectStr += "+"+data;
		}

		else {
			// 퍼센트인 경우
			effectStr += data + "%";
		}

		return effectStr;
	}

    /// <summary>
	/// AreanSoulStone팝업이 ON 되었을때  현재 보고있는 저장소와 최대 확률을 문구를 갱신합니다.
	/// </summary>
	public void refreshPopupSoulStone() {
		// 필요 포인트 표시
		string strPoint = LevelManager.SOUL_GET_PRICE.ToString();
		// The price is the fixed SOUL_GET_PRICE, wrapped in the ruby color by Util.GetColorText.
		textPopupArenaSoulStonePrice.text = Util.GetColorText(strPoint + "Point", GameDef.DEF_RUBY_COLOR);

		// 보유포인트 표시
		textPopupArenaSoulStonePoint.text = "("+I18NManager.Get("SOUL_POINT") + ":" + DataManager.cur.arenaPoint+")";

		// 슬롯별 데이터
		int soulType1 = DataManager.getSoulType(0);
		// Type, grade and the three chances are read for each of the three soul slots, indexes 0
		// to 2.
		int soulType2 = DataManager.getSoulType(1);
		int soulType3 = DataManager.getSoulType(2);

		int soulGrade1 = DataManager.getSoulGrade(0);
		int soulGrade2 = DataManager.getSoulGrade(1);
		int soulGrade3 = DataManager.getSoulGrade(2);


		float coinPer1 = DataManager.getSoulCoin(0);
		float coinPer2 = DataManager.getSoulCoin(1);
		float coinPer3 = DataManager.getSoulCoin(2);

		float rubyPer1 = DataManager.getSoulRuby(0);
		float rubyPer2 = DataManager.getSoulRuby(1);
		float rubyPer3 = DataManager.getSoulRuby(2);

		float LvPer1 = DataManager.getSoulLv(0);
		float LvPer2 = DataManager.getSoulLv(1);
		float LvPer3 = DataManager.getSoulLv(2);


		// All labels are cleared before the type checks. A slot whose type is 0 or below therefore
		// stays blank, while a slot with a positive type gets three lines of text.
		textPopupArenaSoulStone1.text = string.Empty;
		textPopupArenaSoulStone2.text = string.Empty;
		textPopupArenaSoulStone3.text = string.Empty;

		textPopupArenaSoulStone1Grade.text = string.Empty;
		textPopupArenaSoulStone2Grade.text = string.Empty;
		textPopupArenaSoulStone3Grade.text = string.Empty;




		if (soulType1 > 0) {
			textPopupArenaSoulStone1.text += I18NManager.Get("GET_GOLD_SPECIAL")+" : "+ coinPer1 + "%";
			textPopupArenaSoulStone1.text += "\n";

			textPopupArenaSoulStone1.text += I18NManager.Get("GET_RUBY_SPECIAL")+" : "+ rubyPer1 + "%";
			textPopupArenaSoulStone1.text += "\n";

			textPopupArenaSoulStone1.text += I18NManager.Get("LEVEL_UP_CHANCE")+" : "+ LvPer1 + "%";

			// A grade of 0 or below shows "?" in front of the grade word instead of a number.
			if (soulGrade1 <= 0) {
				textPopupArenaSoulStone1Grade.text = "?" + I18NManager.Get ("GRADE");
			} 
			else {
				textPopupArenaSoulStone1Grade.text = soulGrade1 + I18NManager.Get ("GRADE");
			}
		}
		// Slot 2 follows the same rules as slot 1.
		if (soulType2 > 0) {
			textPopupArenaSoulStone2.text += I18NManager.Get("GET_GOLD_SPECIAL")+" : "+ coinPer2 + "%";
			textPopupArenaSoulStone2.text += "\n";

			textPopupArenaSoulStone2.text += I18NManager.Get("GET_RUBY_SPECIAL")+" : "+ rubyPer2 + "%";
			textPopupArenaSoulStone2.text += "\n";

			textPopupArenaSoulStone2.text += I18NManager.Get("LEVEL_UP_CHANCE")+" : "+ LvPer2 + "%";

			if (soulGrade2 <= 0) {
				textPopupArenaSoulStone2Grade.text = "?" + I18NManager.Get ("GRADE");
			} 
			else {
				textPopupArenaSoulStone2Grade.text = soulGrade2 + I18NManager.Get ("GRADE");
			}
		}
		// Slot 3 follows the same rules as slot 1.
		if (soulType3 > 0) {
			textPopupArenaSoulStone3.text += I18NManager.Get("GET_GOLD_SPECIAL")+" : "+ coinPer3 + "%";
			textPopupArenaSoulStone3.text += "\n";

			textPopupArenaSoulStone3.text += I18NManager.Get("GET_RUBY_SPECIAL")+" : "+ rubyPer3 + "%";
			textPopupArenaSoulStone3.text += "\n";

			textPopupArenaSoulStone3.text += I18NManager.Get("LEVEL_UP_CHANCE")+" : "+ LvPer3 + "%";

			if (soulGrade3 <= 0) {
				textPopupArenaSoulStone3Grade.text = "?" + I18NManager.Get ("GRADE");
			} 
			else {
				textPopupArenaSoulStone3Grade.text = soulGrade3 + I18NManager.Get ("GRADE");
			}
		}



		// 홀더별 이미지 갱신
		imgPopupArenaSoulStone1.sprite= Singleton<ResourceManager>.instance.getSoul(0);
		// Images are set for all three slots whatever their type, so an empty slot still gets a
		// sprite from ResourceManager.
		imgPopupArenaSoulStone2.sprite= Singleton<ResourceManager>.instance.getSoul(1);
		imgPopupArenaSoulStone3.sprite= Singleton<ResourceManager>.instance.getSoul(2);

		int nickGrade = Singleton<LevelManager>.instance.getSoulNickName();
		// The max line shows a range from the player's current nickname grade to the fixed arena
		// maximum. For example, 2 and 10 give "2~10" followed by the grade word.
		int grade = GameDef.DEF_ARENA_SOUL_MAX;
		string text = I18NManager.GetLocalI18N("GRADE");
		textPopupArenaSoulStoneMax.text = nickGrade.ToString () + "~" + grade.ToString () + text;

	}

	/// <summary>
	/// Redraws each achievement row from 0 up to DEF_ACHIEVEMNET_MAX. Both objPopupAchievementItem
	/// and objPopupAchievementButtonReceive must have at least that many entries.
	/// </summary>
	public void refreshPopupAchievement() {
		for(int i=0;i<GameDef.DEF_ACHIEVEMNET_MAX;i++) {
//			0 : hit_total_cnt, 1 : kill_equips_cnt, 2 : kill_hats_cnt, 3 : kill_gloves_cnt, 4 : pet_appear_cnt, 5 : item_buy_max, 
//			6 : ad_total_cnt, 7 : monster_kill_total, 8 : tomb_total , 9 : boss_total , 10 : arena_total , 11 : shop_select_yes , 
//			12 : shop_select_no , 13 : benefit_total , 14 : magic_pow_sum , 15 : pet_evo_mana1 , 16 : pet_evo_mana2 , 
//			17 : return_empire_total , 18 : return_grave_total , 19 : return_arena_total , 20 : return_boss_total , 21 : play_hour


			objAchievemnetItem achievementItem = objPopupAchievementItem[i].GetComponent<objAchievemnetItem>();
			Image imgProgress = achievementItem.imgProgress;

			// 데이터 갱신.
			int nLevel = DataManager.instance.getAchievemnetLv(i);
			double nData = DataManager.instance.getAchievemnetData(i);
			double achievementMax = LevelManager.instance.getAchievemnetMax(i,nLevel);
			// The progress ratio is the current data over the target for the current level; 30
			// against 50 gives 0.6. The ratio is not capped, so data above the target gives a
			// value over 1. That still passes the receive check, and Image.fillAmount clamps it to
			// 1 when drawing.
			double fillAmount = nData/achievementMax;

			// Levels are stored from 0 and shown from 1. The title key is ACHIEVEMENT_ followed by
			// the row number counted from 1.
			string text = Util.GetColorText ("Lv."+(nLevel+1) +" "+I18NManager.GetLocalI18N("ACHIEVEMENT_"+(i+1).ToString()), GameDef.DEF_COIN_COLOR);

			achievementItem.textTitle.text = text;

			achievementItem.textData.text = Singleton<MoneyManager>.instance.getMoney(nData, MoneyManager.GameType.MoneyType_One) + " / " + Singleton<MoneyManager>.instance.getMoney(achievementMax, MoneyManager.GameType.MoneyType_One) ;
			imgProgress.fillAmount = (float)fillAmount;

			// 도달할 경우 보상받기 버튼을 활생화 시킨다.

			if( fillAmount >= 1f ) {
				// Once the target is reached, the button label changes to RECEIVE and the receive
				// button appears. Below the target the button is hidden.
				achievementItem.textButton.text =  I18NManager.GetLocalI18N("RECEIVE");

				objPopupAchievementButtonReceive[i].SetActive( true );
			}
			else {
				objPopupAchievementButtonReceive[i].SetActive( false );
			}


			// 보상하는 부분의 텍스트 버튼
			if( achievementItem.textRuby != null ) {
				// The ruby reward text is hidden once the target is reached and shown only while
				// the row is still in progress.
				if( fillAmount >= 1f ) {
					achievementItem.textRuby.text = string.Empty;
				}
				else {
					string strRuby = " "+ I18NManager.Get ("RUBY");
					// The reward shown is the base ruby reward plus the current level (counted
					// from 0), formatted with no decimals. For example, a base of 10 at level 3
					// shows 13.
					double rewardRuby = LevelManager.instance.ACHIEVEMENT_REWARD_RUBY + nLevel;
					string rubyText = Util.GetColorText(rewardRuby.ToString("##0") + strRuby, GameDef.DEF_RUBY_COLOR);

					achievementItem.textRuby.text = rubyText;
				}
			}
		}
	}

	public void onClickPopupSkillClose() {
		SoundManager.playSFX("click");

		// Plays the click sound, then closes the skill menu through closePopup.
		closePopup(menuSkill);
	}

	public void setGameEnding() {
		// Shows the hell mode notice through sceneManager with no callback, passing 0.7f as its
		// last argument.
		SceneSingleton<sceneManager>.instance.showPopupNotice(I18NManager.Get("OPEN_HELL_MODE"),null, 0.7f);
	}

	public void refresh() {
		// The level is stored from 0 and shown from 1.
		textLv.text = "Lv." + (DataManager.cur.lv+1);

		refreshCoin();
		refreshAdButton ();

		// 악몽모드 열림 알림
		int hellopen = PlayerPrefs.GetInt("openHellMsg",0);
		if(DataManager.cur.heroMax >= GameDef.DEF_HERO_SIZE && hellopen <= 0) {
			setGameEnding() ;
			PlayerPrefs.SetInt("openHellMsg", 1);
		}

		if(DataManager.cur.heroMax >= GameDef.DEF_HERO_SIZE) {
			effectHeroHellOpen.SetActive(true);
		} else {
			effectHeroHellOpen.SetActive(false);
		}

		// The reward badge and the title-data check run at the end of every refresh.
		refreshAchivementNewIcon();

		setVersionCheck();
	}

	public void setCheckRecover() {
		// If the PlayFab client is not logged in, recovery is skipped with no message.
		if (!PlayFab.PlayFabClientAPI.IsClientLoggedIn()) {
			return;
		}

		PlayFab.PlayFabClientAPI.GetTitleData(new PlayFab.ClientModels.GetTitleDataRequest(),
			(PlayFab.ClientModels.GetTitleDataResult result) => {


				// Recovery continues only when title data holds a recover_id equal to this
				// player's id. A missing key or a different id shows the NO_RECOVER message and
				// stops before any field changes.
				if(result.Data != null && result.Data.ContainsKey("recover_id")) {
					string recover_id = result.Data ["recover_id"];

					DebugManager.Log("recover_id : " + recover_id);
					DebugManager.Log("my id : " + DataManager.cur.id);
					// 없는 계정이거나 다른 계정의 복구 요청정보일경우
					if(recover_id == null || !recover_id.Equals(DataManager.cur.id)) {
						string text = I18NManager.Get ("NO_RECOVER");
						SceneSingleton<sceneManager>.instance.showPopupMsg (GameDef.PopupMsgType.PopupMsgType_Ok, text, null);
						return;
					}
				}
				else {
					string text = I18NManager.Get ("NO_RECOVER");
					SceneSingleton<sceneManager>.instance.showPopupMsg (GameDef.PopupMsgType.PopupMsgType_Ok, text, null);
					return;
				}
				
				// Both data strings are lists of key=value pairs separated by '&', merged into one
				// dictionary. Each key may appear only once across both strings, because
				// Dictionary.Add refuses a key it already holds. Every key read below must be
				// present and must parse as a number.
				if(result.Data != null && result.Data.ContainsKey("recover_data1") && result.Data.ContainsKey("recover_data2")) {
					// The ban list is emptied before the restore starts.
					if(GameManager.banList != null) {
						GameManager.banList.Clear();
					}

					string recover_data1 = result.Data ["recover_data1"];
					string recover_data2 = result.Data ["recover_data2"];

					DebugManager.Log("== recover_data1 : " + recover_data1);
					DebugManager.Log("== recover_data2 : " + recover_data2);

					string[] data1 = recover_data1.Split('&');
					string[] data2 = recover_data2.Split('&');

					if(data1 != null && data2 != null) {
						Dictionary<string, string> dic = new Dictionary<string, string>();
						foreach(string b in data1) {
							var bdata = b.Split('=');
							dic.Add(bdata[0], bdata [1]);
						}

						foreach(string c in data2) {
							var cdata = c.Split('=');

							DebugManager.Log(cdata[0] + ":" + cdata[1]);
							dic.Add(cdata[0], cdata [1]);
						}

						DebugManager.Log("stage : " + dic["stage"]);
						DebugManager.Log("level : " + dic["level"]);
						DebugManager.Log("staff : " + dic["staff"]);

						// For stage, boss, arena and hero progress, the current and maximum values
						// are both set to the same recovered number.
						DataManager.cur.stageCur = int.Parse(dic["stage"]);
						DataManager.cur.stageMax = int.Parse(dic["stage"]);
						DataManager.cur.lv = int.Parse(dic["level"]);
						DataManager.cur.lvWeapon = int.Parse(dic["staff"]);
						DataManager.cur.ruby = double.Parse(dic["ruby"]);

						DataManager.cur.lvItem1 = int.Parse(dic["lvItem1"]);
						DataManager.cur.lvItem2 = int.Parse(dic["lvItem2"]);
						DataManager.cur.lvItem3 = int.Parse(dic["lvItem3"]);
						DataManager.cur.lvItem4 = int.Parse(dic["lvItem4"]);
						DataManager.cur.lvItem5 = int.Parse(dic["lvItem5"]);
						DataManager.cur.lvItem6 = int.Parse(dic["lvItem6"]);
						DataManager.cur.lvItem7 = int.Parse(dic["lvItem7"]);
						DataManager.cur.lvItem8 = int.Parse(dic["lvItem8"]);
						DataManager.cur.lvItem9 = int.Parse(dic["lvItem9"]);

						DataManager.cur.bossCur = int.Parse(dic ["bossStage"]);
						DataManager.cur.bossMax = int.Parse(dic ["bossStage"]);

						DataManager.cur.arenaCur = int.Parse(dic ["arenaStage"]);
						DataManager.cur.arenaMax = int.Parse(dic ["arenaStage"]);

						// playTime arrives in hours and is stored in seconds; 2 becomes 7200.
						DataManager.cur.achievementPlayTime = double.Parse(dic ["playTime"]) * 60 * 60;

						DataManager.cur.heroCur = int.Parse(dic ["heroStage"]);
						DataManager.cur.heroMax = int.Parse(dic ["heroStage"]);
	
						DataManager.cur.winCntArena = int.Parse(dic ["winCntArena"]);
						DataManager.cur.winCntBoss = int.Parse(dic ["winCntBoss"]);
						DataManager.cur.arenaPoint = int.Parse(dic ["arenaPoint"]);

						// 강림석 보유값 복구
						DataManager.cur.mana1Mana = float.Parse(dic["mana1Mana"]);
						DataManager.cur.mana1Grade = int.Parse(dic["mana1Grade"]);

						DataManager.cur.mana2Mana = float.Parse(dic["mana2Mana"]);
						DataManager.cur.mana2Grade = int.Parse(dic["mana2Grade"]);

						// Both mana type fields are set to 1 rather than read from the data.
						DataManager.cur.mana1Type = 1;
						DataManager.cur.mana2Type = 1;

						// 무기 업그레이드
						DataManager.cur.lvDragonItem1 = int.Parse(dic["lvDragonItem1"]);
						DataManager.cur.lvDragonItem2 = int.Parse(dic["lvDragonItem2"]);
						DataManager.cur.lvDragonItem3 = int.Parse(dic["lvDragonItem3"]);
						DataManager.cur.lvDragonItem4 = int.Parse(dic["lvDragonItem4"]);
						DataManager.cur.lvDragonItem5 = int.Parse(dic["lvDragonItem5"]);

						// 영웅 업그레이드
						DataManager.cur.lvHeroItem1 = int.Parse(dic["lvHeroItem1"]);
						DataManager.cur.lvHeroItem2 = int.Parse(dic["lvHeroItem2"]);
						DataManager.cur.lvHeroItem3 = int.Parse(dic["lvHeroItem3"]);
						DataManager.cur.lvHeroItem4 = int.Parse(dic["lvHeroItem4"]);
						DataManager.cur.lvHeroItem5 = int.Parse(dic["lvHeroItem5"]);
						DataManager.cur.lvHeroItem6 = int.Parse(dic["lvHeroItem6"]);


						// 스킬
						DataManager.cur.lvSkill10 = int.Parse(dic["lvSkill10"]);

						// 우주의 기원
						DataManager.cur.lvMagicBook1 = int.Parse(dic["lvMagicBook1"]);
						DataManager.cur.lvMagicBook2 = int.Parse(dic["lvMagicBook2"]);
						DataManager.cur.lvMagicBook3 = int.Parse(dic["lvMagicBook3"]);
						DataManager.cur.lvMagicBook4 = int.Parse(dic["lvMagicBook4"]);
						DataManager.cur.lvMagicBook5 = int.Parse(dic["lvMagicBook5"]);

						DataManager.cur.magicBookPoint = double.Parse(dic["magicBookPoint"]);


						// Saves the restored state and redraws the menu. Since refresh calls
						// setVersionCheck, a second title-data request follows.
						DataManager.saveData(false);
						refresh();
					}
				}

			}, 
			(PlayFab.PlayFabError error) => {
				// A failed request only writes to the log; no popup is shown and no state changes.
				DebugManager.Log ("Got error getting titleData:");
			}
		);

	}
	public void setVersionCheck() {
		// Like recovery, the version check needs a logged-in PlayFab client and otherwise returns
		// with no message.
		if (!PlayFab.PlayFabClientAPI.IsClientLoggedIn()) {
			return;
		}

		PlayFab.PlayFabClientAPI.GetTitleData(new PlayFab.ClientModels.GetTitleDataRequest(),
			(PlayFab.ClientModels.GetTitleDataResult result) => {
				
				if(result.Data != null && result.Data.ContainsKey("ver")) {
					string ver = result.Data ["ver"];

					DebugManager.Log("== ver : " + ver);
					// The server version is parsed as an integer and compared with
					// GameDef.DEF_VER. Only a strictly larger server value shows the update popup,
					// whose confirm action opens the store page.
					if (GameDef.DEF_VER < int.Parse(ver)) {
						string text = I18NManager.Get("LOAD_NEW_VER_GOOGLE");

						SceneSingleton<sceneManager>.instance.showPopupMsg (GameDef.PopupMsgType.PopupMsgType_Ver, text, () => {
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
						});

					}
				}

				// When a ban key exists, the list is rebuilt from scratch: first cleared, then
				// filled with each '&'-separated entry. Repeated entries are skipped, so Add never
				// sees a duplicate key. If banList is null, nothing is added.
				if(result.Data != null && result.Data.ContainsKey("ban")) {
					if(GameManager.banList != null) {
						GameManager.banList.Clear();
					}

					string ban = result.Data ["ban"];

					DebugManager.Log("== ban : " + ban);

					string[] data = ban.Split('&');

					if(data != null) {
						foreach(string one in data) {
							if(GameManager.banList != null && !GameManager.banList.ContainsKey(one)) {
								GameManager.banList.Add(one, 0);
							}
						}
					}
				}

				
			}, 
			(PlayFab.PlayFabError error) => {
				// Errors are only logged, so an old version or ban list simply stays as it is.
				DebugManager.Log ("Got error getting titleData:");
			}
		);

	}

	public void refreshAchivementNewIcon(){
		// The badge is turned off first, then turned on as soon as any achievement's data reaches
		// the target for its current level. The loop stops at the first match.
		imgReward.SetActive(false);

		for(int i=0;i<GameDef.DEF_ACHIEVEMNET_MAX;i++) {
			int nLevel = DataManager.instance.getAchievemnetLv(i);
			double nData = DataManager.instance.getAchievemnetData(i);
			double achievementMax = LevelManager.instance.getAchievemnetMax(i,nLevel);

			if(nData >= achievementMax) {
				imgReward.SetActive(true);
				break;
			}

		}
	}

	public void refreshPopupLevelStage() {
		// The stage is stored from 0 and shown from 1.
		textPopupLevelStage.text = "Stage : "+(DataManager.cur.stageCur+1);
	}

	public void refreshPopupArena() {
		textPopupArenaTime.text = string.Empty;

		textPopupArenaStage.text = "Stage : "+(DataManager.cur.arenaCur+1);

		int levelLimit = Singleton<LevelManager>.instance.ARENA_LEVEL_LIMIT;
		string hitCntStr = null;

		// Below the level limit, the text shows the limit itself. Otherwise it shows tries used
		// out of a cap that doubles when tryDouble is positive; a base of 5 with 3 tries used
		// shows (3/10).
		if(DataManager.cur.lv < levelLimit) {
			hitCntStr = string.Format(I18NManager.Get ("LEVEL_LIMIT"), levelLimit);
		}else {
			
			int nMaxCnt = 0;

			if(DataManager.cur.tryDouble > 0){ // 도전횟수 증가(ad=1, premium=2)
				nMaxCnt = LevelManager.DEF_TRYCNT_ARENA*2;
			} else {
				nMaxCnt = LevelManager.DEF_TRYCNT_ARENA;
			}

			string count = "(" + DataManager.cur.tryCntArena + "/" + nMaxCnt + ")";
			hitCntStr = string.Format(I18NManager.Get ("TRY_CNT"), count);

		}

		textPopupArenaLimit.text = hitCntStr;

		// The win score shows winCntArena as it is stored.
		textPopupArenaWinScore.text = I18NManager.Get("WIN_SCORE") + " : "+DataManager.cur.winCntArena;
	}

	public void refreshPopupBoss() {
		textPopupBossTime.text = string.Empty;

		textPopupBossStage.text = "Stage : "+(DataManager.cur.bossCur+1);

		int levelLimit = Singleton<LevelManager>.instance.BOSS_LEVEL_LIMIT;
		string hitCntStr = null;

		// Same layout as the arena popup, but using the boss level limit, boss try count and boss
		// cap.
		if(DataManager.cur.lv < levelLimit) {
			hitCntStr = string.Format(I18NManager.Get ("LEVEL_LIMIT"), levelLimit);
		}else {
			int nMaxCnt = 0;
			if(DataManager.cur.tryDouble > 0){ // 도전횟수 증가(ad=1, premium=2)
				nMaxCnt = LevelManager.DEF_TRYCNT_BOSS*2;
			} else {
				nMaxCnt = LevelManager.DEF_TRYCNT_BOSS;
			}

			string count = "(" + DataManager.cur.tryCntBoss + "/" + nMaxCnt + ")";
			hitCntStr = string.Format(I18NManager.Get ("TRY_CNT"), count);
		}

		textPopupBossLimit.text = hitCntStr;


		textPopupBossWinScore.text = I18NManager.Get("WIN_SCORE") + " : "+DataManager.cur.winCntBoss;

		// The nickname key is BOSS_NICK followed by the grade number from LevelManager.
		int nickGrade = Singleton<LevelManager>.instance.getBossNickName();

		textPopupBossNickName.text = "( "+ I18NManager.Get("NICKNAME")+" : "+I18NManager.Get("BOSS_NICK"+nickGrade.ToString()) + " )";

		// Also refreshes the weapon stone popup, so opening the boss popup updates both.
		refreshPopupWeaponStone();
	}


	public void refreshPopupBossInfo() {
		textPopupBossInfoDesc.text = I18NManager.Get ("BOSS_NICK_HELP");

		string str = I18NManager.Get("WIN_SCORE");
		textPopupBossInfoScore.text = str + " : "+DataManager.cur.winCntBoss;

		// Row i shows grade i+1 with the win range taken from BOSS_NICK_MIN and BOSS_NICK_MAX at
		// index i+1, so those arrays are read from index 1. The last row gets no upper bound,
		// leaving the top grade open-ended.
		for(int i=0;i<textPopupBossInfoArange.Length;i++) {
			int index = i+1;
			string arange_0 = index.ToString() + I18NManager.Get("GRADE");
			textPopupBossInfoArange[i].text = arange_0+" ("+str+" " +LevelManager.instance.BOSS_NICK_MIN[index]+" ~ ";

			if(i<textPopupBossInfoArange.Length-1) {
					textPopupBossInfoArange[i].text += str + " "+LevelManager.instance.BOSS_NICK_MAX[index]+")" ;
			}


		}

		// Each name row gets the BOSS_NICK key for its grade counted from 1.
		for(int i=0;i<textPopupBossInfoName.Length;i++) {
			textPopupBossInfoName[i].text = I18NManager.Get("BOSS_NICK"+(i+1).ToString());
		}
	}


	public void refreshPopupManaStoneInfo() {
		// Uses the same text fields as the boss info popup; whichever info refresh runs last
		// decides what they show.
		textPopupBossInfoDesc.text = I18NManager.Get ("MANA_NICK_HELP");

		textPopupBossInfoScore.text = "Lv."+(DataManager.cur.lv+1);

		for(int i=0;i<textPopupBossInfoArange.Length;i++) {
			int index = i+1;
			textPopupBossInfoArange[i].text = index.ToString() + I18NManager.Get("GRADE");
		}

		for(int i=0;i<textPopupBossInfoName.Length;i++) {
			int index = i+1;
			// Each row shows the level range from MANA_NICK_MIN and MANA_NICK_MAX at index i+1.
			// The upper bound is skipped on the row whose index is one below the range array's
			// length.
			textPopupBossInfoName [i].text = "Lv." + LevelManager.instance.MANA_NICK_MIN [index] + " ~ ";

			if(i<textPopupBossInfoArange.Length-1) {
				textPopupBossInfoName[i].text += "Lv." + LevelManager.instance.MANA_NICK_MAX [index];
			}
		}
	}


	public void refreshPopupArenaInfo() {
		// Also uses the boss info text fields, filled with the arena help text and arena nickname
		// ranges.
		textPopupBossInfoDesc.text = I18NManager.Get ("ARENA_NICK_HELP");

		// The score line shows winCntArena plus one.
		textPopupBossInfoScore.text = I18NManager.Get("WIN_SCORE")+" : "+(DataManager.cur.winCntArena +1);

		for(int i=0;i<textPopupBossInfoArange.Length;i++) {
			int index = i+1;
			textPopupBossInfoArange[i].text = index.ToString() + I18NManager.Get("GRADE");
		}

		for(int i=0;i<textPopupBossInfoName.Length;i++)
		{
			int index = i+1;
			// Each row shows the win range from SOUL_NICK_MIN and SOUL_NICK_MAX at index i+1. The
			// upper bound follows the same length check as the mana rows.
			textPopupBossInfoName [i].text = I18NManager.Get("WIN_SCORE") +" "+ LevelManager.instance.SOUL_NICK_MIN [index] + " ~ ";

			if(i<textPopupBossInfoArange.Length-1) {
				textPopupBossInfoName[i].text += I18NManager.Get("WIN_SCORE") + " "+LevelManager.instance.SOUL_NICK_MAX [index];
			}
		}
	}
}
