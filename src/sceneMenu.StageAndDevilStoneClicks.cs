/*
 * Handles the menu scene's button clicks for picking stage, boss, hero and arena entries, for
 * starting those modes, and for moving devil stones between three stores: the equipped slots, the
 * saved list and the box. Each stone is held in DataManager as eight indexed fields: type, grade,
 * three effect types and three effect values. Moving a stone therefore reads all eight fields from
 * one store, writes them to another, and then compacts the source by shifting later entries down.
 * Most handlers play the click sound, change DataManager.cur, persist with saveData and then
 * redraw or swap popups. Mode starts set flagEnterGame before a fade and do the game setup inside
 * the fade's first callback.
 */
using UnityEngine;
using DG.Tweening;

using UnityEngine.SceneManagement;

public partial class sceneMenu : SceneSingleton<sceneMenu>
{
	/// <summary>
	/// Steps the stage selection up by five, snaps it to a multiple of five, saves, and redraws the
	/// stage popup.
	/// </summary>
	public void onClickPopupDugeonRight () {
		SoundManager.playSFX("click");
		
		// The step is taken while the result stays within stageMax. With a max of 40, stage 35
		// moves to 40.
		if (DataManager.cur.stageCur + 5 <= DataManager.cur.stageMax) {
			DataManager.cur.stageCur+=5;
		}

		// Snapping keeps the selection on the five-stage grid even when stageCur held an off-grid
		// value, so 37 becomes 35.
		popupDugeonCheck5num();

		DataManager.saveData(true);
		refreshPopupLevelStage();
	}
	
	/// <summary>
	/// Jumps up to 100 stages and clamps to stageMax before snapping. From 20 with a max of 143 the
	/// result is 120. From 60 it clamps to 143 and then snaps to 140.
	/// </summary>
	public void onClickPopupDugeonRight100 () {
		SoundManager.playSFX("click");

		DataManager.cur.stageCur += 100;
		
		if (DataManager.cur.stageCur > DataManager.cur.stageMax) {
			DataManager.cur.stageCur = DataManager.cur.stageMax;
		}

		popupDugeonCheck5num();

		DataManager.saveData(true);
		refreshPopupLevelStage();
	}
	
	public void onClickPopupDugeonRightAll () {
		SoundManager.playSFX("click");

		// Because the snap follows the jump, the selection lands on the highest multiple of five
		// not above stageMax: a max of 143 gives 140.
		DataManager.cur.stageCur = DataManager.cur.stageMax;
		
		popupDugeonCheck5num();

		DataManager.saveData(true);
		refreshPopupLevelStage();
		
	}

	/// <summary>
	/// Rounds stageCur down to a multiple of five by subtracting the remainder: 37 % 5 = 2 gives
	/// 35. Values already on the grid pass through. In C# a negative stageCur yields a remainder of
	/// zero or less, so it is left unchanged.
	/// </summary>
	public void popupDugeonCheck5num () {
		if ((DataManager.cur.stageCur % 5) > 0) {
			DataManager.cur.stageCur  -=  (DataManager.cur.stageCur % 5);
		}

	}
	
	/// <summary>
	/// Steps the boss selection down, never below zero, and saves the change before the boss popup
	/// redraws.
	/// </summary>
	public void onClickPopupBossLeft () {
		SoundManager.playSFX("click");	
		
		if (DataManager.cur.bossCur > 0) {
			DataManager.cur.bossCur --;
		}

		DataManager.saveData(true);
		refreshPopupBoss();
	}

	public void onClickPopupBossRight () {
		SoundManager.playSFX("click");
		
		// The bossMax bound applies only while the test flag is off; with the flag on, this
		// handler raises the index with no upper limit.
		if (GameDef.DEF_TEST_ARENA_BOSS || DataManager.cur.bossCur < DataManager.cur.bossMax) {
			DataManager.cur.bossCur ++;
		}

		DataManager.saveData(true);
		refreshPopupBoss();
	}
	
	
	public void onClickPopupNickNameClose () {
		SoundManager.playSFX("click");
		closePopup(menuNickName);
	}
	
	
	
	/// <summary>
	/// Copies the selected box stone into the next free saved slot, then removes it from the box,
	/// so the stone changes store rather than being duplicated.
	/// </summary>
	public void onClickPopupDevilStoneBoxMove () {
		SoundManager.playSFX("click");

		// Saved-list capacity is the number of slot images in popupDevilStoneSaveImg. A full list
		// shows the message and changes nothing.
		if (DataManager.cur.devilStoneSaveCnt + 1 > popupDevilStoneSaveImg.Length) {
			string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_DEVILSTONE_BOX");
			sceneManager.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str, null);
			
			return;
		}
		
		if (DataManager.cur.devilStoneBoxCnt <= 0) {
			return;
		}	

		// The selection must point at an existing box entry: with three boxes, only indexes 0 to 2
		// get past this check.
		if (popupDevilStoneBoxSelectIndex >= DataManager.cur.devilStoneBoxCnt) {
			return;
		}

		// The saved list is packed from index 0, so its current count is the first free slot.
		int saveIndex = DataManager.cur.devilStoneSaveCnt;

		//	악마석 타입
		int boxType = DataManager.getDevilBoxType(popupDevilStoneBoxSelectIndex);
		int boxGrade = DataManager.getDevilBoxGrade(popupDevilStoneBoxSelectIndex);
		
		int boxEffect1_Type = DataManager.getDevilBoxEffectType(popupDevilStoneBoxSelectIndex, 0);
		int boxEffect2_Type = DataManager.getDevilBoxEffectType(popupDevilStoneBoxSelectIndex, 1);
		int boxEffect3_Type = DataManager.getDevilBoxEffectType(popupDevilStoneBoxSelectIndex, 2);
		
		int boxEffect1_Data = DataManager.getDevilBoxEffectData(popupDevilStoneBoxSelectIndex, 0);
		int boxEffect2_Data = DataManager.getDevilBoxEffectData(popupDevilStoneBoxSelectIndex, 1);
		int boxEffect3_Data = DataManager.getDevilBoxEffectData(popupDevilStoneBoxSelectIndex, 2);

		DataManager.setDevilSaveType(saveIndex, boxType);
		DataManager.setDevilSaveGrade(saveIndex, boxGrade);
		DataManager.setDevilSaveEffectType(saveIndex, 0, boxEffect1_Type);
		DataManager.setDevilSaveEffectType(saveIndex, 1, boxEffect2_Type);
		DataManager.setDevilSaveEffectType(saveIndex, 2, boxEffect3_Type);
		DataManager.setDevilSaveEffectData(saveIndex, 0, boxEffect1_Data);
		DataManager.setDevilSaveEffectData(saveIndex, 1, boxEffect2_Data);
		DataManager.setDevilSaveEffectData(saveIndex, 2, boxEffect3_Data);
		// Counting the new slot makes it visible to every loop bounded by devilStoneSaveCnt,
		// including the grade counts used by fusion.
		DataManager.cur.devilStoneSaveCnt ++;

		
		// popupDevilStoneBoxSelectIndex has not changed since the copy, so the stone removed from
		// the box is the one just copied.
		onClickPopupDevilStoneBoxDeleteProcess();
		DataManager.saveData(true);
	}

	public void onClickPopupDevilStoneSaveClose () {
		SoundManager.playSFX("click");
		closePopup(menuDevilStoneSave);
		showPopup(menuDevilStoneType);
	}

	public void onClickPopupDevilStoneSaveNormalSelect (int num) {
		SoundManager.playSFX("click");
		popupDevilStoneSaveSelectIndex = num;
		refreshPopupDevilStoneSaveSelectInfo();
	}
	
	public void onClickPopupDevilStoneSaveCollectionSelect (int num) {
		SoundManager.playSFX("click");
		popupDevilStoneSaveCollectionIndex = num;
		refreshPopupDevilStoneSaveCollectionSelectInfo();
	}
	

	public void onClickPopupDevilStoneSaveBoxSelect (int num) {
		SoundManager.playSFX("click");
		popupDevilStoneBoxSelectIndex = num;
		refreshPopupDevilStoneSaveBoxSelectInfo();
	}

	/// <summary>
	/// Swaps the selected saved stone with the equipped stone at popoupDevilStoneIndex. Both
	/// stones' eight fields are read into locals before anything is written, and then each side is
	/// overwritten with the other's values. Neither stone is lost, and the saved count stays the
	/// same.
	/// </summary>
	public void onClickPopupDevilStoneSaveEquip () {
		SoundManager.playSFX("click");
		
		// An index past the saved count would read a slot outside the packed list, so the swap
		// stops here.
		if (popupDevilStoneSaveSelectIndex >= DataManager.cur.devilStoneSaveCnt) {
			return;
		}

		//	현재 선택한 index(장착할 악마석)
		int saveIndex = popupDevilStoneSaveSelectIndex;

		//	장착할 악마석 타입 
		int saveType 	= DataManager.getDevilSaveType(saveIndex);
		int saveGrade 	= DataManager.getDevilSaveGrade(saveIndex);
		
		int saveEffect1_Type = DataManager.getDevilSaveEffectType(saveIndex, 0);
		int saveEffect2_Type = DataManager.getDevilSaveEffectType(saveIndex, 1);
		int saveEffect3_Type = DataManager.getDevilSaveEffectType(saveIndex, 2);
		
		int saveEffect1_Data = DataManager.getDevilSaveEffectData(saveIndex, 0);
		int saveEffect2_Data = DataManager.getDevilSaveEffectData(saveIndex, 1);
		int saveEffect3_Data = DataManager.getDevilSaveEffectData(saveIndex, 2);

		//	장착한 악마석 타입 
		int aSaveType 	= DataManager.getDevilType(popoupDevilStoneIndex);
		int aSaveGrade 	= DataManager.getDevilGrade(popoupDevilStoneIndex);
		
		int aSaveEffect1_Type = DataManager.getDevilEffectType(popoupDevilStoneIndex, 0);
		int aSaveEffect2_Type = DataManager.getDevilEffectType(popoupDevilStoneIndex, 1);
		int aSaveEffect3_Type = DataManager.getDevilEffectType(popoupDevilStoneIndex, 2);
		
		int aSaveEffect1_Data = DataManager.getDevilEffectData(popoupDevilStoneIndex, 0);
		int aSaveEffect2_Data = DataManager.getDevilEffectData(popoupDevilStoneIndex, 1);
		int aSaveEffect3_Data = DataManager.getDevilEffectData(popoupDevilStoneIndex, 2);

		//	선택한 악마석 장착 
		DataManager.setDevilType(popoupDevilStoneIndex, saveType);
		DataManager.setDevilGrade(popoupDevilStoneIndex, saveGrade);
		DataManager.setDevilEffectType(popoupDevilStoneIndex, 0, saveEffect1_Type);
		DataManager.setDevilEffectType(popoupDevilStoneIndex, 1, saveEffect2_Type);
		DataManager.setDevilEffectType(popoupDevilStoneIndex, 2, saveEffect3_Type);
		DataManager.setDevilEffectData(popoupDevilStoneIndex, 0, saveEffect1_Data);
		DataManager.setDevilEffectData(popoupDevilStoneIndex, 1, saveEffect2_Data);
		DataManager.setDevilEffectData(popoupDevilStoneIndex, 2, saveEffect3_Data);

		//	장착한 악마석 세이브로 넘겨 주기 
		DataManager.setDevilSaveType(saveIndex, aSaveType);
		DataManager.setDevilSaveGrade(saveIndex, aSaveGrade);
		DataManager.setDevilSaveEffectType(saveIndex, 0, aSaveEffect1_Type);
		DataManager.setDevilSaveEffectType(saveIndex, 1, aSaveEffect2_Type);
		DataManager.setDevilSaveEffectType(saveIndex, 2, aSaveEffect3_Type);
		DataManager.setDevilSaveEffectData(saveIndex, 0, aSaveEffect1_Data);
		DataManager.setDevilSaveEffectData(saveIndex, 1, aSaveEffect2_Data);
		DataManager.setDevilSaveEffectData(saveIndex, 2, aSaveEffect3_Data);

		// Saves once after both halves of the swap, then leaves the save popup for the hero menu.
		DataManager.saveData(true);
		
		closePopup(menuDevilStoneSave);
		onClickMenuHero();
		
	}

	//	악마석 합성 
	public void onClickPopupDevilStoneSaveFusion () {
		// Fusion needs at least DEF_DEVILSTONE_FUSION_CNT saved stones with the same grade as the
		// selected one. Those stones are removed and the purchase for the next tier runs: grade 1
		// leads to the mid purchase, grade 2 to the high purchase and grade 3 to the legend
		// purchase. Any other grade is refused and nothing is removed.
		SoundManager.playSFX("click");
		
		if (popupDevilStoneSaveSelectIndex >= DataManager.cur.devilStoneSaveCnt) {
			return;
		}
		

		//	현재 선택한 index(합성할 악마석)
		int saveIndex = popupDevilStoneSaveSelectIndex;
		int grade = DataManager.getDevilSaveGrade(saveIndex);

		int gradeCnt = onClickPopupDevilStoneSaveFusionGetGradeCnt(grade);

		if (gradeCnt >= GameDef.DEF_DEVILSTONE_FUSION_CNT) {
			// The paid fusions are refused before any stone is removed when the rubies fall short.
			if ((grade == 1 && DataManager.cur.ruby < LevelManager.devilStonePriceMid)
				|| (grade == 2 && DataManager.cur.ruby < LevelManager.devilStonePriceHigh)) {
				string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_RUBY");
				sceneManager.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str, null);
				return;
			}
			// Grades 1 and 2 return right after their purchase call, so the result refresh and
			// popup at the end of this method run only after the grade 3 branch.
			if (grade == 1) {
				closePopup(menuDevilStoneSave);
				// Removing first lowers devilStoneSaveCnt by the fusion count, so the purchase's
				// own capacity check sees the freed slots. onClickPopupDevilStoneBuyMid then
				// charges devilStonePriceMid itself, which the ruby check above has already
				// confirmed.
				onClickPopupDevilStoneSaveFusionRemove(grade);
				onClickPopupDevilStoneBuyMid();
				return;
			}else if (grade == 2) {
				closePopup(menuDevilStoneSave);
				onClickPopupDevilStoneSaveFusionRemove(grade);
				onClickPopupDevilStoneBuyHigh();
				return;
			}else if (grade == 3) {
				closePopup(menuDevilStoneSave);
				onClickPopupDevilStoneSaveFusionRemove(grade);
				onClickPopupDevilStoneBuyLegend();
			}else {
				string str = I18NManager.GetLocalI18N("NOT_FUSION");
				sceneManager.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str, null);
				return;
			}
		}else {
			string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_DEVILSTONE");
			sceneManager.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str, null);
			return;
		}

		refreshPopupDevilStoneGetNew();
		showPopup(menuDevilStoneResult);
		
	}
	
	//	같은 등급의 악마석을 합성 개수만큼 제거한다
	public void onClickPopupDevilStoneSaveFusionRemove (int grade) {
		int gradeCnt = 0;
		// saveCount is taken once in the initializer and shrunk by hand, because each removal
		// shifts later entries down one place. The i-- rechecks the index that now holds the next
		// stone. Trace with grades [1,2,1,1], a fusion count of 3 and grade 1: index 0 is removed,
		// index 0 (now grade 2) is kept, index 1 is removed, index 1 is removed again, and then
		// the loop breaks.
		for (int saveCount = DataManager.cur.devilStoneSaveCnt, i = 0; i < saveCount; i ++) {
			int savegrade = DataManager.getDevilSaveGrade(i);
			if (grade == savegrade) {
				onClickPopupDevilStoneSaveDeleteProcessRemoveByIndex(i);
				gradeCnt++;
				i--;
				saveCount--;
			}

			// Stops as soon as the fusion count is reached. If fewer stones match, the loop
			// instead ends at the list end after removing every match.
			if (gradeCnt >= GameDef.DEF_DEVILSTONE_FUSION_CNT) {
				break;
			}
		}
	}

	/// <summary>
	/// Counts every saved stone of the given grade with no cap; the fusion handler compares the
	/// total against the fusion count.
	/// </summary>
	public int onClickPopupDevilStoneSaveFusionGetGradeCnt (int grade) {
		int gradeCnt = 0;
		for (int i = 0; i < DataManager.cur.devilStoneSaveCnt; i ++) {
			int savegrade = DataManager.getDevilSaveGrade(i);
			if (grade == savegrade) {
				gradeCnt++;
			}
		}

		return gradeCnt;
	}

	/// <summary>
	/// Mirror of the box move: appends the selected saved stone at the end of the box and then
	/// deletes it from the saved list.
	/// </summary>
	public void onClickPopupDevilStoneSaveMove () {
		SoundManager.playSFX("click");
		
		// An empty saved list returns silently, before the box capacity message can appear.
		if (DataManager.cur.devilStoneSaveCnt <= 0) {
			return;
		}	
		
		// Box capacity is the number of slot images in popupDevilStoneBoxImg.
		if (DataManager.cur.devilStoneBoxCnt + 1 > popupDevilStoneBoxImg.Length) {
			string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_DEVILSTONE_BOX");
			sceneManager.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str, null);

			return;
		}

		if (popupDevilStoneSaveSelectIndex >= DataManager.cur.devilStoneSaveCnt) {
			return;
		}

		int boxIndex = DataManager.cur.devilStoneBoxCnt;

		//	박스에 넣을 악마석 타입 
		int saveType = DataManager.getDevilSaveType(popupDevilStoneSaveSelectIndex);
		int saveGrade = DataManager.getDevilSaveGrade(popupDevilStoneSaveSelectIndex);
		
		int saveEffect1_Type = DataManager.getDevilSaveEffectType(popupDevilStoneSaveSelectIndex, 0);
		int saveEffect2_Type = DataManager.getDevilSaveEffectType(popupDevilStoneSaveSelectIndex, 1);
		int saveEffect3_Type = DataManager.getDevilSaveEffectType(popupDevilStoneSaveSelectIndex, 2);
		
		int saveEffect1_Data = DataManager.getDevilSaveEffectData(popupDevilStoneSaveSelectIndex, 0);
		int saveEffect2_Data = DataManager.getDevilSaveEffectData(popupDevilStoneSaveSelectIndex, 1);
		int saveEffect3_Data = DataManager.getDevilSaveEffectData(popupDevilStoneSaveSelectIndex, 2);

		DataManager.setDevilBoxType(boxIndex, saveType);
		DataManager.setDevilBoxGrade(boxIndex, saveGrade);
		DataManager.setDevilBoxEffectType(boxIndex, 0, saveEffect1_Type);
		DataManager.setDevilBoxEffectType(boxIndex, 1, saveEffect2_Type);
		DataManager.setDevilBoxEffectType(boxIndex, 2, saveEffect3_Type);
		DataManager.setDevilBoxEffectData(boxIndex, 0, saveEffect1_Data);
		DataManager.setDevilBoxEffectData(boxIndex, 1, saveEffect2_Data);
		DataManager.setDevilBoxEffectData(boxIndex, 2, saveEffect3_Data);
		DataManager.cur.devilStoneBoxCnt ++;
		// The box insert is persisted before the saved entry is removed, and the removal persists
		// again with saveData(false).
		DataManager.saveData(true);


		onClickPopupDevilStoneSaveDeleteProcess();
	}
	
	
	/// <summary>
	/// Deletes the selected saved stone outright, without placing it anywhere else.
	/// </summary>
	public void onClickPopupDevilStoneSaveDelete () {
		SoundManager.playSFX("click");

		if (popupDevilStoneSaveSelectIndex >= DataManager.cur.devilStoneSaveCnt) {
			return;
		}

		onClickPopupDevilStoneSaveDeleteProcess();
	}
	
	//	악마석 박스 삭제 
	public void onClickPopupDevilStoneBoxDeleteProcess () {
		// The removal runs only when the box holds something, but both redraws run either way.
		// popupDevilStoneBoxSelectIndex is not adjusted, so after deleting the last entry it can
		// equal the new count, which the index checks in the box handlers then reject.
		int boxCount = DataManager.cur.devilStoneBoxCnt;
		if (boxCount > 0) {
			onClickPopupDevilStoneBoxDeleteProcessRemoveByIndex(popupDevilStoneBoxSelectIndex);
		}	
		
		refreshPopupDevilStoneSaveBox();

		refreshPopupDevilStoneSaveBoxSelectInfo();
	}

	/// <summary>
	/// Removes a box entry by copying each later entry one slot toward the front, from removeIndex
	/// through count - 2, and then lowering the count. With a count of 4 and removeIndex 1, entry 2
	/// moves to 1 and entry 3 to 2, and the count becomes 3. Slot 3 keeps its old fields but lies
	/// past the count. With a count of 1 nothing is copied.
	/// </summary>
	public void onClickPopupDevilStoneBoxDeleteProcessRemoveByIndex (int removeIndex) {
		int boxCount = DataManager.cur.devilStoneBoxCnt;
		
		if (boxCount > 1) {
			for (int i = removeIndex; i < boxCount - 1; i ++ ) {
				//	다음 index 악마석을 앞으로 당긴다 
				int boxType = DataManager.getDevilBoxType(i+1);
				int boxGrade = DataManager.getDevilBoxGrade(i+1);
				
				int boxEffect1_Type = DataManager.getDevilBoxEffectType(i+1, 0);
				int boxEffect2_Type = DataManager.getDevilBoxEffectType(i+1, 1);
				int boxEffect3_Type = DataManager.getDevilBoxEffectType(i+1, 2);
				
				int boxEffect1_Data = DataManager.getDevilBoxEffectData(i+1, 0);
				int boxEffect2_Data = DataManager.getDevilBoxEffectData(i+1, 1);
				int boxEffect3_Data = DataManager.getDevilBoxEffectData(i+1, 2);

				DataManager.setDevilBoxType(i, boxType);
				DataManager.setDevilBoxGrade(i, boxGrade);
				DataManager.setDevilBoxEffectType(i, 0, boxEffect1_Type);
				DataManager.setDevilBoxEffectType(i, 1, boxEffect2_Type);
				DataManager.setDevilBoxEffectType(i, 2, boxEffect3_Type);
				DataManager.setDevilBoxEffectData(i, 0, boxEffect1_Data);
				DataManager.setDevilBoxEffectData(i, 1, boxEffect2_Data);
				DataManager.setDevilBoxEffectData(i, 2, boxEffect3_Data);
			}
		}
		// The decrement runs whatever the count, so callers must make sure the box is not empty,
		// as onClickPopupDevilStoneBoxDeleteProcess does.
		DataManager.cur.devilStoneBoxCnt --;
		DataManager.saveData(false);
	}

	/// <summary>
	/// Same flow as the box deletion, applied to the saved list and the selected saved index,
	/// followed by the normal-tab redraws.
	/// </summary>
	public void onClickPopupDevilStoneSaveDeleteProcess () {
		
		int saveCount = DataManager.cur.devilStoneSaveCnt;
		if (saveCount > 0) {
			onClickPopupDevilStoneSaveDeleteProcessRemoveByIndex(popupDevilStoneSaveSelectIndex);
		}	
		
		refreshPopupDevilStoneSaveNormal();
		
		refreshPopupDevilStoneSaveSelectInfo();
	}
	
	/// <summary>
	/// Same shift-down compaction as the box version, over the saved list. The decrement is
	/// unconditional here too, so every caller checks that the list is not empty or that the index
	/// is in range first.
	/// </summary>
	public void onClickPopupDevilStoneSaveDeleteProcessRemoveByIndex (int removeIndex) {
		int nowCount = DataManager.cur.devilStoneSaveCnt;
	
		if (nowCount > 1) {
			for (int i = removeIndex; i < nowCount - 1; i ++ ) {
				//	다음 index 악마석을 앞으로 당긴다 
				int saveType = DataManager.getDevilSaveType(i+1);
				int saveGrade = DataManager.getDevilSaveGrade(i+1);
				
				int saveEffect1_Type = DataManager.getDevilSaveEffectType(i+1, 0);
				int saveEffect2_Type = DataManager.getDevilSaveEffectType(i+1, 1);
				int saveEffect3_Type = DataManager.getDevilSaveEffectType(i+1, 2);
				
				int saveEffect1_Data = DataManager.getDevilSaveEffectData(i+1, 0);
				int saveEffect2_Data = DataManager.getDevilSaveEffectData(i+1, 1);
				int saveEffect3_Data = DataManager.getDevilSaveEffectData(i+1, 2);

				DataManager.setDevilSaveType(i, saveType);
				DataManager.setDevilSaveGrade(i, saveGrade);
				DataManager.setDevilSaveEffectType(i, 0, saveEffect1_Type);
				DataManager.setDevilSaveEffectType(i, 1, saveEffect2_Type);
				DataManager.setDevilSaveEffectType(i, 2, saveEffect3_Type);
				DataManager.setDevilSaveEffectData(i, 0, saveEffect1_Data);
				DataManager.setDevilSaveEffectData(i, 1, saveEffect2_Data);
				DataManager.setDevilSaveEffectData(i, 2, saveEffect3_Data);
			}
		}
		DataManager.cur.devilStoneSaveCnt --;
		DataManager.saveData(false);
	}

	public void onClickPopupDevilStoneSaveNormal () {
		SoundManager.playSFX("click");
		
		// Tab codes set by these three handlers: 0 for normal, 1 for collection and 2 for box.
		popupDevilStoneSaveTabType = 0;

		refreshPopupDevilStoneSaveTab();
	}
	
	public void onClickPopupDevilStoneSaveColection () {
		SoundManager.playSFX("click");
		
		popupDevilStoneSaveTabType = 1;

		refreshPopupDevilStoneSaveTab();
	}

	public void onClickPopupDevilStoneSaveBox () {
		SoundManager.playSFX("click");
		
		popupDevilStoneSaveTabType = 2;

		refreshPopupDevilStoneSaveTab();
	}

	public void onClickPopupBossClose () {
		SoundManager.playSFX("click");
		closePopup(menuBoss);
	}	
	
	
	public void onClickPopupOpenPowerClose () {
		SoundManager.playSFX("click");
		closePopup(menuPowerOpen);
	}	
	
	public void onClickPopupOpenPowerNameOk () {
		SoundManager.playSFX("click");
		closePopup(menuOpenPowerName);
		showPopup(menuInfo);
		
		// The entered name is read after the popups change and stored under the PlayerPrefs key
		// "OpenPowerName", with no length or empty check.
		string openPowerName = popupOpenPowerNameInputField.text;

		PlayerPrefs.SetString("OpenPowerName", openPowerName);
	}	

	public void onClickPopupOpenPowerNameClose () {
		SoundManager.playSFX("click");
		closePopup(menuOpenPowerName);
		showPopup(menuInfo);
	}	
	
	public void onClickPopupHeroClose () {
		SoundManager.playSFX("click");
		closePopup(menuHero);
	}	
	
	public void onClickPopupBossNickInfo () {
		SoundManager.playSFX("click");
		
		m_bShowPopup = false;
		
		refreshPopupBossInfo();
		showPopup(menuBossInfo);
	}	
	
	public void onClickPopupBossNickClose () {
		SoundManager.playSFX("click");
		closePopup(menuBossInfo);
	}	
	
	public void onClickPopupBossStart () {
		SoundManager.playSFX("click");		
		// flagEnterGame blocks repeat taps once a start is under way; it is set to 1 only after
		// every check passes.
		if (flagEnterGame == 1) {
			return;
		}
		
		int bossLevelLimit = LevelManager.instance.BOSS_LEVEL_LIMIT;
		// The check compares lv + 1 with the limit. With a limit of 10, lv 8 gives 9 and is
		// refused, while lv 9 passes.
		if (!GameDef.DEF_TEST_ARENA_BOSS && DataManager.cur.lv + 1 < bossLevelLimit) {
			string msg = string.Format(I18NManager.GetLocalI18N("LEVEL_LIMIT"), bossLevelLimit);
			sceneManager.instance.showPopupNotice(msg, null, 0.7f);
			return;
		}
		
		if (!GameDef.DEF_TEST_ARENA_BOSS && DataManager.cur.tryCntBoss <= 0) {
			return;
		}

		// The attempt is spent and saved before the fade begins.
		flagEnterGame = 1;
		DataManager.cur.tryCntBoss --;
		DataManager.saveData(true);
		
		// The first callback sets the game type and mode, starts the game, refills the timer and
		// changes scene. The second callback starts the boss music and the unit start effect.
		FadeManager.instance.setFadeIn (FadeManager.timeFade, () => {						
			GameManager.gameType = GameDef.GameType.GameType_Boss;
			GameManager.gameMode = GameDef.GameMode.GameMode_Normal;
			GameManager.instance.gameStart();
			
			// timeBoss is refilled to BOSS_TIME_LIMIT only when it has reached zero or below, so a
			// running timer carries over.
			if (DataManager.cur.timeBoss <= 0) {
				DataManager.cur.timeBoss = LevelManager.instance.BOSS_TIME_LIMIT;				
			}
			
			closePopup(menuBoss);
			sceneManager.instance.gotoGame();
		},
		() => {
			SoundManager.playBgm("bgmBoss");
			Singleton<UnitManager>.instance.setStartEffect();
		});					
	}	
	
	
	public void onClickPopupHeroStart () {
		SoundManager.playSFX("click");
		
		if (flagEnterGame == 1) {
			return;
		}

		int heroLevelLimit = LevelManager.instance.HERO_LEVEL_LIMIT;
		if (!GameDef.DEF_TEST_ARENA_BOSS && DataManager.cur.lv + 1 < heroLevelLimit) {
			string msg = string.Format(I18NManager.GetLocalI18N("LEVEL_LIMIT"), heroLevelLimit);
			sceneManager.instance.showPopupNotice(msg, null, 0.7f);
			return;
		}
		
		// At heroMax the shared timeHero gates entry, while lower heroes use their own per-index
		// limit time. Either timer above zero blocks the start, unless the test flag is on.
		if (DataManager.cur.heroCur == DataManager.cur.heroMax) {
			if (!GameDef.DEF_TEST_ARENA_BOSS && DataManager.cur.timeHero > 0) {
				return;
			}
		}
		else {
			if (!GameDef.DEF_TEST_ARENA_BOSS && DataManager.instance.getHeroLimitTime(DataManager.cur.heroCur) > 0) {
				return;
			}
		}	
		
		flagEnterGame = 1;
	
		FadeManager.instance.setFadeIn (FadeManager.timeFade, () => {						
			// Hell mode needs the toggle object to be active itself and switched on; otherwise the
			// run is normal.
			if (objPopupHeroHellMode.activeSelf && objPopupHeroHellMode.GetComponent<UnityEngine.UI.Toggle>().isOn) {
				GameManager.gameMode = GameDef.GameMode.GameMode_Hell;
			}
			else {
				GameManager.gameMode = GameDef.GameMode.GameMode_Normal;
			}

			GameManager.gameType = GameDef.GameType.GameType_Hero;
			GameManager.instance.gameStart();
			
			// Starts the same timer that gated entry: the shared one at heroMax, or the per-hero
			// one set to HERO_RETRY_TIME_LIMIT.
			if (DataManager.cur.heroCur == DataManager.cur.heroMax) {
				DataManager.cur.timeHero = LevelManager.instance.HERO_TIME_LIMIT;
			} 
			else {
				DataManager.instance.setHeroLimitTime(DataManager.cur.heroCur, LevelManager.HERO_RETRY_TIME_LIMIT);
			}
			
			closePopup(menuHero);
			sceneManager.instance.gotoGame();
		},
		() => {
			SoundManager.playBgm("bgmBoss");
			Singleton<UnitManager>.instance.setStartEffect();
		});					
	}

	public void onClickPopupHeroLeft () {
		SoundManager.playSFX("click");
		
		if (DataManager.cur.heroCur > 0) {
			DataManager.cur.heroCur --;
		}

		DataManager.saveData(true);
		refreshPopupHero();
	}
	
	public void onClickPopupHeroRight () {
		SoundManager.playSFX("click");
		
		// The test flag bypasses heroMax, but DEF_HERO_SIZE - 1 caps the index in either case,
		// keeping it a valid hero index.
		if (DataManager.cur.heroCur < DataManager.cur.heroMax || GameDef.DEF_TEST_ARENA_BOSS) {			
			DataManager.cur.heroCur ++;
			if (DataManager.cur.heroCur > GameDef.DEF_HERO_SIZE - 1) {
				DataManager.cur.heroCur = GameDef.DEF_HERO_SIZE - 1;
			}
		}

		DataManager.saveData(true);
		refreshPopupHero();
	}

	public void onClickPopupArenaLeft () {
		SoundManager.playSFX("click");			
		
		// Unlike the boss and hero selectors, the arena selectors change arenaCur without calling
		// saveData.
		if (DataManager.cur.arenaCur > 0) {
			DataManager.cur.arenaCur --;			
		}

		refreshPopupArena();
	}

	
	public void onClickPopupArenaRight () {
		SoundManager.playSFX("click");					
		if (DataManager.cur.arenaCur < DataManager.cur.arenaMax) {			
			DataManager.cur.arenaCur ++;
		}
		
		refreshPopupArena();
	}	
	
	public void onClickPopupArenaClose () {
		SoundManager.playSFX("click");
		closePopup(menuArena);
	}	
	
	public void onClickPopupArenaStart () {
		SoundManager.playSFX("click");
		
		if (flagEnterGame == 1) {
			return;
		}
		
		int arenaLevelLimit = LevelManager.instance.ARENA_LEVEL_LIMIT;
		if (!GameDef.DEF_TEST_ARENA_BOSS && DataManager.cur.lv + 1 < arenaLevelLimit) {
			string msg = string.Format(I18NManager.GetLocalI18N("LEVEL_LIMIT"), arenaLevelLimit);
			sceneManager.instance.showPopupNotice(msg, null, 0.7f);
			return;
		}
		
		// With the test flag off, no remaining arena tries ends the click silently with no
		// message.
		if (!GameDef.DEF_TEST_ARENA_BOSS && DataManager.cur.tryCntArena <= 0) {
			return;
		}

		flagEnterGame = 1;
		DataManager.cur.tryCntArena --;
		DataManager.saveData(true);
		FadeManager.instance.setFadeIn (FadeManager.timeFade, () => {					
			
			GameManager.gameType = GameDef.GameType.GameType_Arena;
			
			GameManager.gameMode = GameDef.GameMode.GameMode_Normal;
			closePopup(menuArena);
			
			// As with the boss timer, timeArena is refilled only after it has run out.
			if (DataManager.cur.timeArena <= 0) {
				DataManager.cur.timeArena = LevelManager.instance.ARENA_TIME_LIMIT;				
			}
			
			GameManager.instance.gameStart();
							
			sceneManager.instance.gotoGame();
		},
		() => {
			SoundManager.playBgm("bgmBoss");
			Singleton<UnitManager>.instance.setStartEffect();
		});		
	}	

	public void onClickPopupRankingTypeClose () {
		SoundManager.playSFX("click");
		closePopup(menuRankType);
	}
	
	public void onClickPopupRankingClose () {
		SoundManager.playSFX("click");
		closePopup(menuRanking);
		showPopup(menuRankType);
	}
	
	public void onClickPopupDevilStoneSavePopup () {
		SoundManager.playSFX("click");
		
		// Closes the type popup, then resets the tab, selection and collection indexes to 0 so the
		// save popup opens on the first stone of the normal tab.
		closePopup(menuDevilStoneType);
		
		popupDevilStoneSaveTabType = 0;
		popupDevilStoneSaveSelectIndex = 0;
		popupDevilStoneSaveCollectionIndex = 0;

		refreshPopupDevilStoneSaveTab();
		refreshPopupDevilStoneSaveSelectInfo();
		refreshPopupDevilStoneSaveNormal();
		showPopup(menuDevilStoneSave);
	}

	public void onClickPopupDevilStoneBuyLow () {
		SoundManager.playSFX("click");

		// Capacity is checked before rubies, so a full list never costs anything.
		if (DataManager.cur.devilStoneSaveCnt + 1 > popupDevilStoneSaveImg.Length) {
			string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_DEVILSTONE_BOX");
			sceneManager.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str, null);

			return;
		}

		if (DataManager.cur.ruby < LevelManager.devilStonePriceLow) {
			string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_RUBY");
			sceneManager.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str, null);
			
			return;
		}
		// Rubies are spent and saved before the roll, so the charge stands whichever branch
		// follows.
		DataManager.cur.ruby -= LevelManager.devilStonePriceLow;
		DataManager.saveData(true);
		refreshCoin();

		
		// The rare checks are tried in order and the first true one wins. Only when all four fail
		// does this method roll a plain grade 1 stone itself.
		if (getIsRealRareDevilStone() == true) {//전설악마석
			onClickPopupDevilStoneBuyRealRare();
		}else if (getIsRareDevilStone() == true) {//레어악마석
			onClickPopupDevilStoneBuyRare();
		}else if (getIsOpenPower1DevilStone() == true) {//공격력 증가 악마석
			onClickPopupDevilStoneBuyOpenPower1();
		}else if (getIsOpenPower2DevilStone() == true) {//체력 증가 악마석
			onClickPopupDevilStoneBuyOpenPower2();
		}else {
			devilTempGrade = 1;
			devilTempSpriteIndex = GameManager.range (1, 14);
			
			int arrayCount = 3;
			int[] tempDefEffectArray = new int[] {
				0,	//0 공격력    
				1,	//1 방어력    
				2	//2 크리티컬    
			};
			// Each effect type is drawn on its own, so a stone can repeat an effect. The upper
			// bound arrayCount - 1 is the table's last index.
			devilEffectType1 = tempDefEffectArray [GameManager.range (0, arrayCount - 1)];
			devilEffectType2 = tempDefEffectArray [GameManager.range (0, arrayCount - 1)];
			devilEffectType3 = tempDefEffectArray [GameManager.range (0, arrayCount - 1)];

			// Each of the three effect values is drawn with its own bounds.
			devilEffectData1 = GameManager.range (1, 4);
			devilEffectData2 = GameManager.range (1, 5);
			devilEffectData3 = GameManager.range (1, 3);

			// Nothing is added to the saved list here; the roll stays in the devilTemp and
			// devilEffect fields when the result popup opens.
			closePopup(menuDevilStoneType);
			refreshPopupDevilStoneGetNew();
			showPopup(menuDevilStoneResult);
		}
	}	
	
	public void onClickPopupDevilStoneBuyMid () {
		SoundManager.playSFX("click");

		if (DataManager.cur.devilStoneSaveCnt + 1 > popupDevilStoneSaveImg.Length) {
			string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_DEVILSTONE_BOX");
			sceneManager.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str, null);
			
			
			return;
		}

		if (DataManager.cur.ruby < LevelManager.devilStonePriceMid) {
			string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_RUBY");
			sceneManager.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str, null);
			
			return;
		}
		
		DataManager.cur.ruby -= LevelManager.devilStonePriceMid;
		DataManager.saveData(true);
		refreshCoin();
		
		if (getIsRealRareDevilStone() == true) {//전설악마석
			onClickPopupDevilStoneBuyRealRare();
		}else if (getIsRareDevilStone() == true) {//레어악마석
			onClickPopupDevilStoneBuyRare();
		}else if (getIsOpenPower1DevilStone() == true) {//공격력 증가 악마석
			onClickPopupDevilStoneBuyOpenPower1();
		}else if (getIsOpenPower2DevilStone() == true) {//체력 증가 악마석
			onClickPopupDevilStoneBuyOpenPower2();
		}else {
			devilTempGrade = 2;
			// Grade 2 draws from a wider sprite range and a four-entry effect table that adds type
			// 3, with values drawn from higher bounds than the low tier.
			devilTempSpriteIndex = GameManager.range (1, 18);
			
			int arrayCount = 4;
			int[] tempDefEffectArray = new int[] {
				0,	//0 공격력    
				1,	//1 방어력    
				2,	//2 크리티컬    
				3	//3 자가 회복    
			};
			devilEffectType1 = tempDefEffectArray [GameManager.range (0, arrayCount - 1)];
			devilEffectType2 = tempDefEffectArray [GameManager.range (0, arrayCount - 1)];
			devilEffectType3 = tempDefEffectArray [GameManager.range (0, arrayCount - 1)];
			
			devilEffectData1 = GameManager.range (5, 10);
			devilEffectData2 = GameManager.range (5, 11);
			devilEffectData3 = GameManager.range (5, 9);
			
			closePopup(menuDevilStoneType);
			refreshPopupDevilStoneGetNew();
			showPopup(menuDevilStoneResult);
		}
	}	
	
	/// <summary>
	/// Buys five stones for the single price devilStonePriceHigh5.
	/// </summary>
	public void onClickPopupDevilStoneBuyHigh5 () {
		SoundManager.playSFX("click");

		// The list must have room for all five stones before any rubies are taken.
		if (DataManager.cur.devilStoneSaveCnt + 5 > popupDevilStoneSaveImg.Length) {
			string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_DEVILSTONE_BOX");
			sceneManager.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str, null);
			
			
			return;
		}

		if (DataManager.cur.ruby < LevelManager.devilStonePriceHigh5) {
			string str = I18NManager.GetLocalI18N("NOT_ENOUGHT_RUBY");
			sceneManager.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, str, null);
			
			return;
		}
		
		DataManager.cur.ruby -= LevelManager.devilStonePriceHigh5;
		DataManager.saveData(true);
		refreshCoin();
		
		int buyCount = 5;
		// Each iteration rolls one stone through the Process variants and then calls
		// onClickPopupDevilStoneResultSaveProcess, so that call runs five times in all.
		for (int i = 0; i < buyCount; i ++) {
			if (getIsRealRareDevilStone() == true) {//전설악마석
				onClickPopupDevilStoneBuyRealRareProcess();
			}else if (getIsRareDevilStone() == true) {//레어악마석
				onClickPopupDevilStoneBuyRareProcess();
			}else if (getIsOpenPower1DevilStone() == true) {//공격력 증가 악마석
				onClickPopupDevilStoneBuyOpenPower1Process();
			}else if (getIsOpenPower2DevilStone() == true) {//체력 증가 악마석
				onClickPopupDevilStoneBuyOpenPower2Process();
			}else {
				onClickPopupDevilStoneBuyHighProcess();
			}
			onClickPopupDevilStoneResultSaveProcess();
		}
		closePopup(menuDevilStoneType);
		// Ends in the save popup, reset to its first tab and first stone, instead of in a result
		// popup.
		onClickPopupDevilStoneSavePopup();
	}
	
}
