/*
 * Handles the menu scene's paid rolls and several popups: buying and rolling a devil stone,
 * equipping or boxing the result, showing online leaderboards, and buying dragon, soul and mana
 * stones and magic book levels. A devil stone purchase charges ruby and runs a chain of chance
 * checks to pick one tier. That tier's roll method writes a grade, a sprite index and three effect
 * type/value pairs into the shared devilTemp* and devilEffect* fields. The result popup's equip,
 * save and delete actions read those same fields, so a roll must happen before any of them. Player
 * data lives in DataManager.cur, and changes are followed by DataManager.saveData.
 */
using UnityEngine;
using UnityEngine.UI;
using PlayFab;
using PlayFab.ClientModels;

public partial class sceneMenu : SceneSingleton<sceneMenu> {

	#region MenuBossInfoPopup

	/// <summary>
	/// Entry point for the high-price devil stone purchase. Both checks run before any ruby is
	/// spent, and the charge is saved before the roll starts.
	/// </summary>
	public void onClickPopupDevilStoneBuyHigh(){
		SoundManager.playSFX("click");

		// A purchase is allowed only while the save box has a free slot, so the rolled stone can
		// always be stored by onClickPopupDevilStoneResultSaveProcess. Example: with 10 box images
		// and devilStoneSaveCnt at 9, 10 > 10 is false and the buy goes ahead; at 10 it stops
		// here.
		if(DataManager.cur.devilStoneSaveCnt + 1 > popupDevilStoneSaveImg.Length){
			string noti = I18NManager.GetLocalI18N("NOT_ENOUGHT_DEVILSTONE_BOX");
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok,noti,null);
			return;
		}

		if(DataManager.cur.ruby < LevelManager.devilStonePriceHigh){
			string error = I18NManager.GetLocalI18N("NOT_ENOUGHT_RUBY");
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok,error,null);
			return;
		}


		DataManager.cur.ruby -= LevelManager.devilStonePriceHigh;
		DataManager.saveData(true);
		refreshCoin ();

		// Tiers are tested from the top down, and each later check draws only when all earlier
		// ones failed. The first hit wins, and if none hits the grade 3 roll runs. The four tier
		// wrappers close the type popup and open the result popup themselves, which is why only
		// the fallback branch does that inline.
		if(getIsRealRareDevilStone()){
			onClickPopupDevilStoneBuyRealRare();
		}else if(getIsRareDevilStone()){
			onClickPopupDevilStoneBuyRare();
		}else if(getIsOpenPower1DevilStone()){
			onClickPopupDevilStoneBuyOpenPower1();
		}else if(getIsOpenPower2DevilStone()){
			onClickPopupDevilStoneBuyOpenPower2();
		}else{
			onClickPopupDevilStoneBuyHighProcess();
			closePopup(menuDevilStoneType);
			refreshPopupDevilStoneGetNew();
			showPopup(menuDevilStoneResult,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
		}
	}

	/// <summary>
	/// Grade 3 roll. Effect types come only from the basic pool 0 to 3, and the values use fixed
	/// ranges instead of the per-type tables, with the upper bound shrinking by slot: 15, 14, 13.
	/// </summary>
	public void onClickPopupDevilStoneBuyHighProcess(){

		devilTempGrade = 3;
		devilTempSpriteIndex = GameManager.range(1,49);				

		int max_sel = 4;

		// selType maps a random position to an effect type. The three slots draw independently, so
		// repeats such as 2, 2, 0 are possible.
		int[] selType = new int[max_sel];
		selType[0] = 0;
		selType[1] = 1;
		selType[2] = 2;
		selType[3] = 3;


		devilEffectType1 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType2 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType3 = selType[GameManager.range(0,max_sel-1)];		

		devilEffectData1 = GameManager.range(9,15);
		devilEffectData2 = GameManager.range(9,14);
		devilEffectData3 = GameManager.range(9,13);
	}

	/// <summary>
	/// Each call draws a fresh number from 0 to 1000 and compares it with the rate constant; the
	/// test flag forces true whatever the draw.
	/// </summary>
	public bool getIsRealRareDevilStone(){
		if(GameManager.range(0,1000) < LevelManager.DEVIL_STONE_REALRARE_RATE 
			|| GameDef.DEF_TEST_GET_DEVILSTONE_REALRARE){
			return true;
		}
		return false;
	}

	public bool getIsRareDevilStone(){
		if(GameManager.range(0,1000) < LevelManager.DEVIL_STONE_RARE_RATE 
			|| GameDef.DEF_TEST_GET_DEVILSTONE_RARE){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Offered only when heroState is 0, while open power 2 needs heroState 1, so at most one of
	/// the two can fire in a given state. The draw runs over 0 to 1500, wider than the rare checks,
	/// so the same rate value gives it a smaller chance.
	/// </summary>
	public bool getIsOpenPower1DevilStone(){

		if(DataManager.cur.heroState != 0){
			return false;
		}

		if(GameManager.range(0,1500) < LevelManager.DEVIL_STONE_OPENPOWER1_RATE 
			|| GameDef.DEF_TEST_GET_DEVILSTONE_OPENPOWER1){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Needs heroState 1 and draws over 0 to 2000.
	/// </summary>
	public bool getIsOpenPower2DevilStone(){

		if(DataManager.cur.heroState != 1){
			return false;
		}

		if(GameManager.range(0,2000) < LevelManager.DEVIL_STONE_OPENPOWER2_RATE 
			|| GameDef.DEF_TEST_GET_DEVILSTONE_OPENPOWER2){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Grade 7 roll. The pool adds types 7 to 10 to the basic four, and each value comes from
	/// getDevilStoneRealRareDataByType, whose ranges sit above the legend table.
	/// </summary>
	public void onClickPopupDevilStoneBuyRealRareProcess(){

		devilTempGrade = 7;
		devilTempSpriteIndex = GameManager.range(1,11);				

		int max_sel = 8;

		int[] selType = new int[max_sel];
		selType[0] = 0;
		selType[1] = 1;
		selType[2] = 2;
		selType[3] = 3;
		selType[4] = 7;
		selType[5] = 8;
		selType[6] = 9;
		selType[7] = 10;		


		devilEffectType1 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType2 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType3 = selType[GameManager.range(0,max_sel-1)];	
		
		devilEffectData1 = getDevilStoneRealRareDataByType(devilEffectType1);
		devilEffectData2 = getDevilStoneRealRareDataByType(devilEffectType2);
		devilEffectData3 = getDevilStoneRealRareDataByType(devilEffectType3);	
	}	

	/// <summary>
	/// Grade 8 roll. It differs from the grade 9 roll only in the grade it records: both use the
	/// eight-type pool, sprite indices 1 to 3 and legend-table values.
	/// </summary>
	public void onClickPopupDevilStoneBuyOpenPower1Process(){

		devilTempGrade = 8;
		devilTempSpriteIndex = GameManager.range(1,3);				

		int max_sel = 8;

		int[] selType = new int[max_sel];
		selType[0] = 0;
		selType[1] = 1;
		selType[2] = 2;
		selType[3] = 3;
		selType[4] = 7;
		selType[5] = 8;
		selType[6] = 9;
		selType[7] = 10;		


		devilEffectType1 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType2 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType3 = selType[GameManager.range(0,max_sel-1)];	
		
		devilEffectData1 = getDevilStoneLegendDataByType(devilEffectType1);
		devilEffectData2 = getDevilStoneLegendDataByType(devilEffectType2);
		devilEffectData3 = getDevilStoneLegendDataByType(devilEffectType3);		
	}	

	public void onClickPopupDevilStoneBuyOpenPower2Process(){

		devilTempGrade = 9;
		devilTempSpriteIndex = GameManager.range(1,3);				

		int max_sel = 8;

		int[] selType = new int[max_sel];
		selType[0] = 0;
		selType[1] = 1;
		selType[2] = 2;
		selType[3] = 3;
		selType[4] = 7;
		selType[5] = 8;
		selType[6] = 9;
		selType[7] = 10;		


		devilEffectType1 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType2 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType3 = selType[GameManager.range(0,max_sel-1)];	
		
		devilEffectData1 = getDevilStoneLegendDataByType(devilEffectType1);
		devilEffectData2 = getDevilStoneLegendDataByType(devilEffectType2);
		devilEffectData3 = getDevilStoneLegendDataByType(devilEffectType3);		
	}	

	/// <summary>
	/// Grade 6 roll. It uses the same eight-type pool and legend-table values as the open power
	/// rolls, but sprite indices 1 to 31.
	/// </summary>
	public void onClickPopupDevilStoneBuyRareProcess(){

		devilTempGrade = 6;
		devilTempSpriteIndex = GameManager.range(1,31);				

		int max_sel = 8;

		int[] selType = new int[max_sel];
		selType[0] = 0;
		selType[1] = 1;
		selType[2] = 2;
		selType[3] = 3;
		selType[4] = 7;
		selType[5] = 8;
		selType[6] = 9;
		selType[7] = 10;		


		devilEffectType1 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType2 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType3 = selType[GameManager.range(0,max_sel-1)];	
		
		devilEffectData1 = getDevilStoneLegendDataByType(devilEffectType1);
		devilEffectData2 = getDevilStoneLegendDataByType(devilEffectType2);
		devilEffectData3 = getDevilStoneLegendDataByType(devilEffectType3);
	}

	/// <summary>
	/// Each of these four wrappers runs its tier's roll and then refreshes the result popup before
	/// showing it, so the popup reflects the freshly written fields.
	/// </summary>
	public void onClickPopupDevilStoneBuyRealRare(){
		
		onClickPopupDevilStoneBuyRealRareProcess();

		closePopup(menuDevilStoneType);
		refreshPopupDevilStoneGetNew();
		showPopup(menuDevilStoneResult,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}		

	public void onClickPopupDevilStoneBuyRare(){
		
		onClickPopupDevilStoneBuyRareProcess();

		closePopup(menuDevilStoneType);
		refreshPopupDevilStoneGetNew();
		showPopup(menuDevilStoneResult,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}		

	public void onClickPopupDevilStoneBuyOpenPower1(){
		
		onClickPopupDevilStoneBuyOpenPower1Process();

		closePopup(menuDevilStoneType);
		refreshPopupDevilStoneGetNew();
		showPopup(menuDevilStoneResult,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}		

	public void onClickPopupDevilStoneBuyOpenPower2(){
		
		onClickPopupDevilStoneBuyOpenPower2Process();

		closePopup(menuDevilStoneType);
		refreshPopupDevilStoneGetNew();
		showPopup(menuDevilStoneResult,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}		

	/// <summary>
	/// Rolls grade 5 when the collection check hits and grade 4 otherwise, each with its own sprite
	/// range. Only the basic four effect types can come up, and their values use the legend table.
	/// It neither charges ruby nor opens popups.
	/// </summary>
	public void onClickPopupDevilStoneBuyLegend(){
		int maxCnt = 1000;
		int colRate = LevelManager.DEVIL_STONE_COLLECTION_RATE;
		if(GameManager.range(0,maxCnt) < colRate 
			|| GameDef.DEF_TEST_GET_DEVILSTONE_COLLECTION){
			devilTempGrade = 5;
			devilTempSpriteIndex = GameManager.range(1,36);
		}else{
			devilTempGrade = 4;
			devilTempSpriteIndex = GameManager.range(1,41);
		}				

		int max_sel = 4;

		int[] selType = new int[max_sel];
		selType[0] = 0;
		selType[1] = 1;
		selType[2] = 2;
		selType[3] = 3;


		devilEffectType1 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType2 = selType[GameManager.range(0,max_sel-1)];
		devilEffectType3 = selType[GameManager.range(0,max_sel-1)];		

		devilEffectData1 = getDevilStoneLegendDataByType(devilEffectType1);
		devilEffectData2 = getDevilStoneLegendDataByType(devilEffectType2);
		devilEffectData3 = getDevilStoneLegendDataByType(devilEffectType3);
	}

	/// <summary>
	/// Maps an effect type to a random value. Types 0 to 3 share 15 to 25, types 7 and 10 get 1 to
	/// 3, and types 8 and 9 get 3 to 10. Any other type leaves the default 0.
	/// </summary>
	public int getDevilStoneLegendDataByType(int type){
		int type_data = 0;
		if(type == 0){
			type_data = GameManager.range(15,25);
		}else if(type == 1){
			type_data = GameManager.range(15,25);
		}else if(type == 2){
			type_data = GameManager.range(15,25);
		}else if(type == 3){
			type_data = GameManager.range(15,25);
		}else if(type == 7){
			type_data = GameManager.range(1,3);
		}else if(type == 8){
			type_data = GameManager.range(3,10);
		}else if(type == 9){
			type_data = GameManager.range(3,10);
		}else if(type == 10){
			type_data = GameManager.range(1,3);
		}
		return type_data;	
	}

	/// <summary>
	/// Same shape as the legend table but with higher ranges. Any type outside 0 to 3 and 7 to 10
	/// returns 0.
	/// </summary>
	public int getDevilStoneRealRareDataByType(int type){
		int type_data = 0;
		if(type == 0){
			type_data = GameManager.range(20,40);
		}else if(type == 1){
			type_data = GameManager.range(20,40);
		}else if(type == 2){
			type_data = GameManager.range(20,40);
		}else if(type == 3){
			type_data = GameManager.range(20,40);
		}else if(type == 7){
			// Type 7 uses a second draw to pick a band: below 30 gives 10 to 13, 30 to 99 gives 6
			// to 9, and anything else gives 3 to 5. Example: a draw of 55 fails the first test,
			// passes the second and yields a value from 6 to 9.
			int rate = GameManager.range(0,1000);
			
			if(rate < 30){
				type_data = GameManager.range(10,13);
			}else if(rate < 100){
				type_data = GameManager.range(6,9);
			}else{
				type_data = GameManager.range(3,5);
			}		
		}else if(type == 8){
			type_data = GameManager.range(7,15);
		}else if(type == 9){
			type_data = GameManager.range(7,15);
		}else if(type == 10){
			type_data = GameManager.range(3,5);
		}
		return type_data;	
	}	

	/// <summary>
	/// Swaps the rolled stone into the equipped slot popoupDevilStoneIndex. The old slot contents
	/// are read first because the setters below overwrite them.
	/// </summary>
	public void onClickPopupDevilStoneResultEquip(){
		SoundManager.playSFX("click");

		int orgType = DataManager.getDevilType(popoupDevilStoneIndex);
		int orgGrade = DataManager.getDevilGrade(popoupDevilStoneIndex);
		int orgEffectType1 = DataManager.getDevilEffectType(popoupDevilStoneIndex,0);
		int orgEffectType2 = DataManager.getDevilEffectType(popoupDevilStoneIndex,1);
		int orgEffectType3 = DataManager.getDevilEffectType(popoupDevilStoneIndex,2);
		int orgdevilEffectData1 = DataManager.getDevilEffectData(popoupDevilStoneIndex,0);
		int orgdevilEffectData2 = DataManager.getDevilEffectData(popoupDevilStoneIndex,1);
		int orgdevilEffectData3 = DataManager.getDevilEffectData(popoupDevilStoneIndex,2);

		DataManager.setDevilType(popoupDevilStoneIndex, devilTempSpriteIndex);
		DataManager.setDevilGrade(popoupDevilStoneIndex, devilTempGrade);
		DataManager.setDevilEffectType(popoupDevilStoneIndex,0,devilEffectType1);																	
		DataManager.setDevilEffectType(popoupDevilStoneIndex,1,devilEffectType2);																	
		DataManager.setDevilEffectType(popoupDevilStoneIndex,2,devilEffectType3);									
		DataManager.setDevilEffectData(popoupDevilStoneIndex,0,devilEffectData1);																	
		DataManager.setDevilEffectData(popoupDevilStoneIndex,1,devilEffectData2);
		DataManager.setDevilEffectData(popoupDevilStoneIndex,2,devilEffectData3);
		DataManager.saveData(true);		

		// Loading the old stone into the temp fields lets the shared save process move it into the
		// box, which uses the free slot guaranteed at purchase. If the old grade is below 1, the
		// save process returns without using a box slot.
		devilTempSpriteIndex = orgType;
		devilTempGrade = orgGrade;
		devilEffectType1 = orgEffectType1;
		devilEffectType2 = orgEffectType2;
		devilEffectType3 = orgEffectType3;
		devilEffectData1 = orgdevilEffectData1;
		devilEffectData2 = orgdevilEffectData2;
		devilEffectData3 = orgdevilEffectData3;

		onClickPopupDevilStoneResultSaveProcess();

		closePopup(menuDevilStoneResult);
		showPopup(menuHero,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);

		refreshPopupDevilStone();

	}		

	/// <summary>
	/// Keeps the rolled stone by appending it to the box, then moves on to the box popup.
	/// </summary>
	public void onClickPopupDevilStoneResultSave(){
		SoundManager.playSFX("click");

		onClickPopupDevilStoneResultSaveProcess();			

		closePopup(menuDevilStoneResult);

		onClickPopupDevilStoneSavePopup();
	}

	/// <summary>
	/// Appends the temp stone at index devilStoneSaveCnt and then advances the count, so entries
	/// fill the box in order with no gaps. A grade below 1 means there is nothing to store, and the
	/// call does nothing.
	/// </summary>
	public void onClickPopupDevilStoneResultSaveProcess(){

		if(devilTempGrade < 1){
			return;
		}

		int saveIndex = DataManager.cur.devilStoneSaveCnt;
		
		DataManager.setDevilSaveType(saveIndex, devilTempSpriteIndex);
		DataManager.setDevilSaveGrade(saveIndex, devilTempGrade);
		DataManager.setDevilSaveEffectType(saveIndex,0,devilEffectType1);																	
		DataManager.setDevilSaveEffectType(saveIndex,1,devilEffectType2);																	
		DataManager.setDevilSaveEffectType(saveIndex,2,devilEffectType3);									
		DataManager.setDevilSaveEffectData(saveIndex,0,devilEffectData1);																	
		DataManager.setDevilSaveEffectData(saveIndex,1,devilEffectData2);
		DataManager.setDevilSaveEffectData(saveIndex,2,devilEffectData3);
		DataManager.cur.devilStoneSaveCnt++;
		DataManager.saveData(true);	
	}

	/// <summary>
	/// Discards the roll. Nothing is written from the temp fields, which the next roll overwrites,
	/// and the ruby charged at purchase is not returned.
	/// </summary>
	public void onClickPopupDevilStoneResultDelete(){
		SoundManager.playSFX("click");

		DataManager.saveData(true);			

		closePopup(menuDevilStoneResult);
		showPopup(menuDevilStoneType,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);

	}		

	public void onClickPopupDevilStoneTypeClose(){
		SoundManager.playSFX("click");
		closePopup(menuDevilStoneType);
		showPopup(menuHero,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickPopupDevilStoneResultClose(){
		SoundManager.playSFX("click");
		closePopup(menuDevilStoneResult);
		showPopup(menuHero,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickPopupDevilShopClose(){
		SoundManager.playSFX("click");
		closePopup(menuDevilShop);
		showPopup(menuHero,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickPopupTitleClose(){
		SoundManager.playSFX("click");

		closePopup(menuTitle);
	}

	/// <summary>
	/// Picks the leaderboard statistic for the ranking tab. Type 0 and any unlisted type keep the
	/// default stage statistic. Every name takes the Vip suffix when the VIP flag is set, so the
	/// two builds read different statistics.
	/// </summary>
	public void onClickPopupRankingTypeSelect(int type){
		SoundManager.playSFX("click");

		string stName = "NewMaxStage";

		if (GameDef.DEF_GAME_VIP_YN) {
			stName = "NewMaxStageVip";
		}

		if(type == 0){
			textPopupRankingTitle.text = I18NManager.Get("ACHIEVEMENT_7");
		}else if(type == 1){
			textPopupRankingTitle.text = I18NManager.Get("LEARDERBOARD2");

			if (GameDef.DEF_GAME_VIP_YN) {
				stName = "NewMaxArenaVip";
			} else {
				stName = "NewMaxArena";
			}
			
		}else if(type == 2){
			textPopupRankingTitle.text = I18NManager.Get("LEARDERBOARD3");

			if (GameDef.DEF_GAME_VIP_YN) {
				stName = "NewMaxBossVip";
			} else {
				stName = "NewMaxBoss";
			}

		}else if(type == 3){
			textPopupRankingTitle.text = I18NManager.Get("LEARDERBOARD4");

			if (GameDef.DEF_GAME_VIP_YN) {
				stName = "NewMaxLevelVip";
			} else {
				stName = "NewMaxLevel";
			}

		}else if(type == 4){
			textPopupRankingTitle.text = I18NManager.Get("LEARDERBOARD5");

			if (GameDef.DEF_GAME_VIP_YN) {
				stName = "NewMaxTimeVip";
			} else {
				stName = "NewMaxTime";
			}

		}

		// Two independent requests go out. Neither has an error callback, so a failed request
		// leaves its part of the popup unchanged.
		if(PlayFabClientAPI.IsClientLoggedIn()){
			DebugManager.Log("get leaderboard");

			// Asks for five entries beyond the display limit, leaving room to skip banned players
			// in popupRankingUpdateData and still fill the list.
			PlayFabClientAPI.GetLeaderboard(new GetLeaderboardRequest() {					
				StatisticName = stName,
				StartPosition = 0,					
				MaxResultsCount = GameDef.DEF_RANKING_MAX+5	
			}, r => {					
				popupRankingUpdateData(r,type);		
			}, null);					

			// self rank
			GetLeaderboardAroundPlayerRequest requestAroundPlayer = new GetLeaderboardAroundPlayerRequest();
			requestAroundPlayer.PlayFabId = DataManager.cur.id;
			requestAroundPlayer.StatisticName = stName;
			requestAroundPlayer.MaxResultsCount = 1;

			// The label is reset before the asynchronous reply arrives, so a previous tab's rank
			// is not shown while waiting. If no entry comes back, it stays blank after the colon.
			textPopupRankingSelfRank.text = I18NManager.Get("SELF_RANK") + " : ";

			PlayFabClientAPI.GetLeaderboardAroundPlayer(requestAroundPlayer, r => {
				popupRankingUpdateSelfData(r, type);
			}, null);
		}else{
			// Without a login, a stored id leads to a login attempt. Without an id, the ranking
			// type popup closes, the flag is set, and nickname registration opens.
			if(DataManager.cur.id != null && DataManager.cur.id != string.Empty){
				setLogin();
			}else{
				onClickPopupRankingTypeClose();
				m_bPopupNickNameReg = true;
				showNickName();
			}										
		}
	}

	/// <summary>
	/// With MaxResultsCount 1, at most one entry is expected. Position is zero-based and shown plus
	/// one, so position 0 reads as rank 1.
	/// </summary>
	public void popupRankingUpdateSelfData(GetLeaderboardAroundPlayerResult r, int type) {
		foreach (var item in r.Leaderboard) {
			DebugManager.Log("self rank : " + item.Position);
				
			textPopupRankingSelfRank.text = I18NManager.Get("SELF_RANK") + " : " + (item.Position + 1);
		}
	}
					
	/// <summary>
	/// All rows are hidden first, so rows not filled by this reply stay hidden.
	/// </summary>
	public void popupRankingUpdateData(GetLeaderboardResult r,int type){		
		for(int i=0;i<GameDef.DEF_RANKING_MAX;i++){
			textPopupRanking[i].SetActive (false);
		}

		DebugManager.Log("cnt:" + r.Leaderboard.Count);

		int curCnt = 0;						
		foreach (var item in r.Leaderboard){

			// curCnt counts rows shown, not entries read, so it caps the list at DEF_RANKING_MAX
			// filled rows.
			if(curCnt > (GameDef.DEF_RANKING_MAX-1)){							
				break;
			}

			DebugManager.Log("i:" + curCnt);

			string nickName = "-";
			// Display names are stored as Base64 of UTF-8 text and decoded here; missing or empty
			// names show as a dash.
			if (item.DisplayName != null && !item.DisplayName.Equals(string.Empty)) {
				nickName = System.Text.Encoding.UTF8.GetString (System.Convert.FromBase64String (item.DisplayName));
			}

			DebugManager.Log(nickName+ "," + item.StatValue + "," + item.PlayFabId);

			// Banned players are skipped without advancing curCnt, so the next player takes the
			// row and the shown ranks close the gap. Example: if the second entry is banned, the
			// third entry is labelled 2.
			if (GameManager.banList.ContainsKey (item.PlayFabId)) {
				continue;
			}

			objAchievemnetItem objItem = textPopupRanking[curCnt].GetComponent<objAchievemnetItem>();
			objItem.gameObject.SetActive (true);
											
			objItem.textTitle.text = ((curCnt+1)).ToString() + "." + nickName;						

			// Tab 4 shows hours, tab 3 shows the stored level plus one, and every other tab shows
			// a stage number.
			if(type == 4){
				objItem.textData.text = "Time " + item.StatValue + "h";
			}else if(type == 3){
				objItem.textData.text = "Level " + (item.StatValue+1);
			}else{
				objItem.textData.text = "Stage " + item.StatValue;
			}				

			curCnt++;
		}

		closePopup(menuRankType);
		showPopup(menuRanking,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}		

	public void onClickPopupWeaponClose(){
		SoundManager.playSFX("click");

		closePopup(menuWeapon);
	}

	/// <summary>
	/// Requires strictly more arena wins than the minimum: if the minimum were 5, exactly five wins
	/// would still be refused. It then requires arena points at least equal to the price. The
	/// purchase itself runs only after the player confirms.
	/// </summary>
	public void onClickPopupArenaSoulStone(int i){
		double arenaPoint = DataManager.cur.arenaPoint;
		if(DataManager.cur.winCntArena  <= LevelManager.SOUL_STONE_START_MIN){
			string colorStr = Util.GetColorText (LevelManager.SOUL_STONE_START_MIN.ToString (), GameDef.DEF_COIN_COLOR);
			string t_soulMinNotEnough = string.Format(I18NManager.GetLocalI18N ("SOUL_STONE_START_MIN"),colorStr);
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok,t_soulMinNotEnough,null);
			return;
		}else if(arenaPoint < LevelManager.SOUL_GET_PRICE){
			string colorStr = Util.GetColorText (LevelManager.SOUL_GET_PRICE.ToString (), GameDef.DEF_COIN_COLOR);
			string t_notEnoughSoul = string.Format(I18NManager.GetLocalI18N ("SOUL_STONE_NEED"),colorStr);						
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok,t_notEnoughSoul,null);
			return;
		}						

		string s = I18NManager.GetLocalI18N("SOUL_STONE_GET");
		SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_YesNo,s,()=>{
			setBuySoul(i);
		});	
	}

	/// <summary>
	/// Needs enough ruby and at least one boss beaten. The ruby is taken later, in setBuyStone,
	/// after the player confirms.
	/// </summary>
	public void onClickPopupWeaponDragonStone(int i){
		double ruby = DataManager.cur.ruby;
		if(ruby < LevelManager.STONE_GET_PRICE){
			string error = I18NManager.GetLocalI18N("NOT_ENOUGHT_RUBY");
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok,error,null);
			return;
		}else if(DataManager.cur.bossMax <= 0){
			string error = I18NManager.GetLocalI18N("DRAGON_KILL_NEED");
			SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok,error,null);
			return;
		}						

		string s = I18NManager.GetLocalI18N("DRAGON_STONE_GET");
		SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_YesNo,s,()=>{
			setBuyStone(i);
		});
		
	}

	/// <summary>
	/// Arena info and mana stone info share the menuBossInfo popup; each refreshes it with its own
	/// content before showing it.
	/// </summary>
	public void onClickPopupWeaponManaStoneInfo(){
		SoundManager.playSFX("click");

		m_bShowPopup = false;
		refreshPopupManaStoneInfo();
		showPopup(menuBossInfo,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	/// <summary>
	/// The selected book becomes the active one only if it has been opened, meaning its level is
	/// above 0. Closing returns to the weapon popup either way.
	/// </summary>
	public void onClickPopupMagicBookClose(){
		SoundManager.playSFX("click");

		if(DataManager.instance.getMagicBookLv(popoupMagicBookIndex) > 0){
			DataManager.cur.magicBookType = popoupMagicBookIndex;
			DataManager.saveData(false);
		}
		
		closePopup(menuMagicBook);
		showPopup(menuWeapon,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	/// <summary>
	/// After confirmation, refunds the upgrade price of every level from 1 to lv-1 and resets the
	/// book to level 1. Example: at level 4 it adds the prices for levels 1, 2 and 3. The open
	/// price is kept because the book stays open at level 1, and at level 1 or 0 nothing changes.
	/// </summary>
	public void onClickPopupMagicBookInit(){

		SoundManager.playSFX("click");

		string s = I18NManager.GetLocalI18N("INIT_MAGICBOOK_DESC");
		SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_YesNo,s,()=>{
			int lv = DataManager.instance.getMagicBookLv(popoupMagicBookIndex);
			if(lv > 1){
				for(int i=1;i<lv;i++){
					double cost = LevelManager.instance.getMagicBookUpgradePrice(i);
					DataManager.cur.magicBookPoint += cost;	
				}
				DataManager.instance.setMagicBookLv(popoupMagicBookIndex,1);
				DataManager.saveData(true);
				refreshPopupMagicBook();
			}
		});		
	}

	/// <summary>
	/// A cap of 0 in MAGIC_BOOK_LEVEL_MAX means no cap. Level 0 pays the open price and higher
	/// levels pay the upgrade price for the current level; both raise the level by one. Data is
	/// saved and the popup refreshed even when points were short.
	/// </summary>
	public void onClickPopupMagicBookUpgrade(){
		SoundManager.playSFX("click");

		int lv =  DataManager.instance.getMagicBookLv(popoupMagicBookIndex);
		int lvMax = LevelManager.instance.MAGIC_BOOK_LEVEL_MAX[popoupMagicBookIndex];

		if(lv >= lvMax && lvMax != 0){
			return;
		}

		double curPoint = DataManager.cur.magicBookPoint;	

		if(lv > 0){
			double cost = LevelManager.instance.getMagicBookUpgradePrice(lv);
						
			if(curPoint >= cost){
				DataManager.cur.magicBookPoint -= cost;
				DataManager.instance.setMagicBookLv(popoupMagicBookIndex,lv + 1);
			}else{
				string error = I18NManager.GetLocalI18N("NOT_ENOUGHT_POINT");
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok,error,null);
			}						
		}else{				
			double cost = LevelManager.instance.getMagicBookOpenPrice(popoupMagicBookIndex);
			
			if(curPoint >= cost){
				DataManager.cur.magicBookPoint -= cost;
				DataManager.instance.setMagicBookLv(popoupMagicBookIndex,lv + 1);	
			}else{
				string error = I18NManager.GetLocalI18N("NOT_ENOUGHT_POINT");
				SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok,error,null);
			}										 	
		}

		DataManager.saveData(true);
		refreshPopupMagicBook();
	}

	/// <summary>
	/// Points can be claimed only once the cooldown has reached 0, and claiming restarts it at
	/// MAGIC_BOOK_TIME_LIMIT.
	/// </summary>
	public void onClickPopupMagicBookReceivePoint(){
		SoundManager.playSFX("click");
		
		if(DataManager.cur.magicBookTime <= 0){
			DataManager.cur.magicBookTime = LevelManager.MAGIC_BOOK_TIME_LIMIT;
			DataManager.cur.magicBookPoint += LevelManager.MAGIC_BOOK_ADD_POINT;
			DataManager.saveData(false);
			refreshPopupMagicBook();
		}
	}

	public void onClickPopupWeaponShowMagicBook(){
		SoundManager.playSFX("click");

		closePopup(menuWeapon);
		refreshPopupMagicBook();
		showPopup(menuMagicBook,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickPopupArenaInfo(){		
		SoundManager.playSFX("click");

		m_bShowPopup = false;
		refreshPopupArenaInfo();
		showPopup(menuBossInfo,SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
	}

	public void onClickPopupWeaponManaStone(int i){
		SoundManager.playSFX("click");

		int minLv = LevelManager.MANA_STONE_LIMIT_LEVEL;

		// The stored level plus one must reach the limit. With a limit of 10, stored level 8 gives
		// 9 and is refused, while stored level 9 passes.
		if(DataManager.cur.lv + 1 < minLv){
			string minMsg = string.Format(I18NManager.GetLocalI18N("MANA_STONE_START_MIN"),minLv);
			SceneSingleton<sceneManager>.instance.showPopupNotice(minMsg, null, 0.7f);
			
			return;
		}else if(DataManager.cur.timeManaStone > 0){
			string limitTime = I18NManager.GetLocalI18N("TIME_LIMIT");
			SceneSingleton<sceneManager>.instance.showPopupNotice(limitTime, null, 0.7f);
			return;
		}

		string s = I18NManager.GetLocalI18N("MANA_STONE_GET");
		SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_YesNo,s,()=>{
			setBuyMana(i);					
		});

	}	

	public void setBuyStone(int i){		
		// The grade range runs from the boss nickname level up to the highest boss beaten, raised
		// to the minimum if lower and capped at the boss count. stoneGrade - 1 indexes STONE_MIN
		// and STONE_MAX, so the grade must be at least 1.
		int nameLv = LevelManager.instance.getBossNickName();
		int curBossMax = DataManager.cur.bossMax;						
		int minLv = nameLv;
		int maxLv = curBossMax;
		if(minLv > maxLv){
			maxLv = minLv;
		}

		if(maxLv > GameDef.DEF_BOSS_SIZE){
			maxLv = GameDef.DEF_BOSS_SIZE;
		}

		DebugManager.Log("==== MIN : " + minLv + "_ MAX : " + maxLv);

		int stoneGrade = LevelManager.getStoneTypeByAddRate(minLv,maxLv,1.3f);

		// The grade picks a band of stone types. Grades 1 to 2 give types 1 to 6, 3 to 9 give 7 to
		// 12, 10 to 14 give 13 to 30, and 15 to 17 give 31 to 36. Everything else, including 18
		// and up, gives 37 or 38.
		int sel_type = 0;
		if(stoneGrade >= 1 && stoneGrade < 3){
			sel_type = GameManager.range(1,6);
		}else if(stoneGrade >= 3 && stoneGrade < 10){
			sel_type = GameManager.range(7,12);
		}else if(stoneGrade >= 10 && stoneGrade < 15){
			sel_type = GameManager.range(13,30);
		}else if(stoneGrade >= 15 && stoneGrade < 18){
			sel_type = GameManager.range(31,36);
		}else{
			sel_type = GameManager.range(37,38);
		}

		DataManager.setStoneType(i,sel_type);
		DataManager.setStoneGrade(i,stoneGrade);
		DataManager.cur.ruby -= LevelManager.STONE_GET_PRICE;

		// Power, mana and critical each draw separately from the same grade's min and max pair,
		// with the table values cast to int before the draw. Example: grade 4 reads STONE_MIN[3]
		// and STONE_MAX[3].
		float powerValue = GameManager.range((int)LevelManager.instance.STONE_MIN[stoneGrade-1],(int)LevelManager.instance.STONE_MAX[stoneGrade-1]);
		float magicValue = GameManager.range((int)LevelManager.instance.STONE_MIN[stoneGrade-1],(int)LevelManager.instance.STONE_MAX[stoneGrade-1]);
		float critiValue = GameManager.range((int)LevelManager.instance.STONE_MIN[stoneGrade-1],(int)LevelManager.instance.STONE_MAX[stoneGrade-1]);

		DataManager.setStonePower(i,powerValue);
		DataManager.setStoneMana(i,magicValue);
		DataManager.setStoneCritical(i,critiValue);

		DataManager.saveData(true);	
		refreshPopupWeaponStone();
		refreshCoin();
	}

	/// <summary>
	/// Uses the same grade-and-type rolling as setBuyStone, but the grade range runs from 1 up to
	/// the mana nickname level and has no upper cap. The value comes from MANA_MIN and MANA_MAX,
	/// and the purchase starts the cooldown checked by onClickPopupWeaponManaStone.
	/// </summary>
	public void setBuyMana(int i){
		int minLv = 1;

		int curLv = LevelManager.instance.getManaNickName();
		int maxLv = curLv;						
		if(minLv > maxLv){
			maxLv = minLv;
		}

		int manaGrade = LevelManager.getStoneTypeByAddRate(minLv,maxLv,1.3f);

		int sel_type = 0;
		if(manaGrade >= 1 && manaGrade < 3){
			sel_type = GameManager.range(1,6);
		}else if(manaGrade >= 3 && manaGrade < 10){
			sel_type = GameManager.range(7,12);
		}else if(manaGrade >= 10 && manaGrade < 15){
			sel_type = GameManager.range(13,30);
		}else if(manaGrade >= 15 && manaGrade < 18){
			sel_type = GameManager.range(31,36);
		}else{
			sel_type = GameManager.range(37,38);
		}

		DataManager.setManaType(i,sel_type);
		DataManager.setManaGrade(i, manaGrade);

		float manaValue = GameManager.range((int)LevelManager.instance.MANA_MIN[manaGrade-1],(int)LevelManager.instance.MANA_MAX[manaGrade-1]);
		
		DataManager.setManaMana(i,manaValue);					

		DataManager.cur.timeManaStone = LevelManager.MANA_STONE_LIMIT_TIME;				

		DataManager.saveData(true);	
		refreshPopupWeaponManaStone();
	}
}

#endregion
