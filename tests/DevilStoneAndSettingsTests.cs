/*
 * Drives devil stones, achievements, settings, camera shake, the back key and the review prompt
 * through the menu's handlers, then checks game data and the texts shown. Store writes a stone
 * straight into a storage place, as saving one does, and raises devilStoneSaveCnt so that place
 * counts. AtStoneShop opens the hero menu and a stone slot with a given amount of ruby. Refusals
 * show as [msg] or [notice] lines in play.Printed, and the tests close the message popup with its
 * Yes handler before the next action.
 */
using UnityEngine;

namespace Tests;

/// <summary>Devil stones (buy, storage, fusion), the information popups and the settings.</summary>
public class DevilStoneAndSettingsTests
{
	static sceneMenu Menu => Play.Get<sceneMenu>();

	/// <summary>Puts a stone into storage place i, as saving a drawn stone does.</summary>
	static void Store(int i, int type, int grade, int effectType = 0, int data = 1)
	{
		DataManager.setDevilSaveType(i, type);
		DataManager.setDevilSaveGrade(i, grade);
		// All three effects of the stone get the same type and value.
		for (int k = 0; k < 3; k++)
		{
			DataManager.setDevilSaveEffectType(i, k, effectType);
			DataManager.setDevilSaveEffectData(i, k, data);
		}
		// Max stops the count from shrinking when a lower place is written; a count of 5 with
		// Store(2, …) stays 5.
		Play.Cur.devilStoneSaveCnt = Math.Max(Play.Cur.devilStoneSaveCnt, i + 1);
	}

	static Play AtStoneShop(double ruby, int slot = 0)
	{
		var play = new Play();
		Play.Cur.ruby = ruby;
		// The stone popup is opened from the hero menu; slot is the zero-based equip slot, so 2 is
		// the third.
		play.Run("click sceneMenu.onClickMenuHero", "click sceneMenu.onClickMenuDevilStone " + slot);
		return play;
	}

	[Fact]
	public void BoughtStoneIsEquippedAndItsEffectCounted()
	{
		var play = AtStoneShop(1000);
		// The low stone costs 100 rubies (1000 becomes 900), and its grade is Dim.
		play.Run("click sceneMenu.onClickPopupDevilStoneBuyLow");
		Assert.Equal(900, Play.Cur.ruby);
		Assert.StartsWith("Demon stone\n(Dim)", Menu.textPopupHeroDevilStoneResultTitle.text);
		// The result image's sprite is named by the chosen sprite index.
		Assert.Equal(Menu.devilTempSpriteIndex.ToString(), Menu.imgPopupHeroDevilStoneResultImg.sprite.name);

		// Opening the info popup after equipping refreshes its power text.
		play.Run("click sceneMenu.onClickPopupDevilStoneResultEquip", "click sceneMenu.onClickPopupHeroClose", "click sceneMenu.onClickMenuInfo");

		// The stone goes into the first equip slot and not into storage, so the save count stays
		// 0.
		Assert.Equal(1, Play.Cur.devil1Grade);
		Assert.Equal(0, Play.Cur.devilStoneSaveCnt);
		var c = Play.Cur;
		// Adds up only the effects of type 0; effects (0,5), (3,2) and (0,4) would give 9.
		double power = (c.devil1EffectType1 == 0 ? c.devil1EffectData1 : 0) + (c.devil1EffectType2 == 0 ? c.devil1EffectData2 : 0) + (c.devil1EffectType3 == 0 ? c.devil1EffectData3 : 0);
		Assert.True(power > 0);
		Assert.Equal(power, Play.Get<LevelManager>().getDevilStoneAddPower());
		Assert.Equal("Demon stone : +" + power + "%", Menu.textPopupInfoPowerDataDevilStone.text);
	}

	[Fact]
	public void FiveLowStonesFuseIntoAMidOneForTheMidPrice()
	{
		// Five low stones at 100 each take 999 down to 499, which is one short of the fusion
		// price, since 500 is accepted below.
		var play = AtStoneShop(999);
		for (int i = 0; i < 5; i++)
			play.Run("click sceneMenu.onClickPopupDevilStoneBuyLow", "click sceneMenu.onClickPopupDevilStoneResultSave", "click sceneMenu.onClickPopupDevilStoneSaveClose");
		Assert.Equal(499, Play.Cur.ruby);
		Assert.Equal(5, Play.Cur.devilStoneSaveCnt);

		// One ruby short of the mid price: refused, and the five stones stay.
		play.Run("click sceneMenu.onClickPopupDevilStoneSavePopup", "click sceneMenu.onClickPopupDevilStoneSaveFusion");
		Assert.Contains("[msg] " + I18NManager.GetLocalI18N("NOT_ENOUGHT_RUBY"), play.Printed);
		Assert.Equal(5, Play.Cur.devilStoneSaveCnt);

		Play.Cur.ruby = 500;
		// Closes the refusal message first, then tries the fusion again.
		play.Run("click sceneManager.onClickPopupMsgYes", "click sceneMenu.onClickPopupDevilStoneSaveFusion");

		Assert.True(Menu.menuDevilStoneResult.activeSelf);
		Assert.StartsWith("Demon stone\n(Glowing)", Menu.textPopupHeroDevilStoneResultTitle.text);
		Assert.Equal(500 - LevelManager.devilStonePriceMid, Play.Cur.ruby);
		play.Run("click sceneMenu.onClickPopupDevilStoneResultSave");
		// The five low stones are used up, and the single mid stone, grade 2, is saved at place 0.
		Assert.Equal(1, Play.Cur.devilStoneSaveCnt);
		Assert.Equal(2, DataManager.getDevilSaveGrade(0));
	}

	[Fact]
	public void AchievementRewardGivesRuby()
	{
		var play = new Play();
		// Five kills meet the first goal. A short dungeon run that is paused and left brings the
		// game back to the menu, where the reward notice shows.
		Play.Cur.achievementKillEnermyCnt = 5;
		play.Run("click sceneMenu.onClickMenuDugeon", "click sceneMenu.onClickPopupDugeonStart", "wait 1",
			"click sceneGame.onClickMenuPause", "click sceneGame.onClickPopupPauseClose", "wait 3");
		Assert.Contains("[notice] An achievement reward is ready to claim!", play.Printed);

		play.Run("click sceneMenu.onClickMenuAchievement");
		// Item 1 is the kill achievement, which shows 5 / 5 with a Claim button.
		var item = Menu.objPopupAchievementItem[1].GetComponent<objAchievemnetItem>();
		Assert.Equal("5 / 5", item.textData.text);
		Assert.Equal("Claim", item.textButton.text);
		double ruby = Play.Cur.ruby;

		// Both items are clicked; the ruby rises by exactly 10.
		play.Run("click sceneMenu.onClickPopupAchievementClick 0", "click sceneMenu.onClickPopupAchievementClick 1");

		Assert.Equal(ruby + 10, Play.Cur.ruby);
		// After the claim, the item moves on to its next level and its claim button is hidden.
		Assert.Contains("Lv.2 Defeat strong foes", item.textTitle.text);
		Assert.False(Menu.objPopupAchievementButtonReceive[1].activeSelf);
	}

	[Fact]
	public void VolumesAreKeptAfterARestart()
	{
		var play = new Play();
		// The sliders run from 0 to 100; music 40 and sound 25 are stored as 0.4 and 0.25, and
		// escape closes the setup popup.
		play.Run("click sceneMenu.onClickMenuSetup", "type sceneMenu.popupSetupMusic 40", "click sceneMenu.onClickPopupSetupChangeMusic",
			"type sceneMenu.popupSetupSound 25", "key escape");
		Assert.False(Menu.menuSetup.activeSelf);

		// Restart begins a new session, so only the stored values carry over.
		play = play.Restart();

		Assert.Equal(0.4f, SoundManager.bgmVolume);
		Assert.Equal(0.25f, SoundManager.sfxVolume);
		// The music source plays at 0.2 while the music setting is 0.4, checked to four decimal
		// places.
		Assert.Equal(0.2f, Play.Get<SoundManager>().GetComponent<AudioSource>().volume, 4);
		play.Run("click sceneMenu.onClickMenuSetup");
		Assert.Equal(40f, Menu.popupSetupMusic.GetComponent<UnityEngine.UI.Slider>().value, 3);
		Assert.Equal(25f, Menu.popupSetupSound.GetComponent<UnityEngine.UI.Slider>().value, 3);
	}

	[Fact]
	public void PurchaseIsRefusedWithoutRubyOrStorageRoom()
	{
		// 12499 rubies is too few for the five-high buy.
		var play = AtStoneShop(12499);
		play.Run("click sceneMenu.onClickPopupDevilStoneBuyHigh5");
		Assert.Contains("[msg] Not enough rubies.", play.Printed);
		Assert.Equal(12499, Play.Cur.ruby);
		Assert.Equal(0, Play.Cur.devilStoneSaveCnt);

		play.Run("click sceneManager.onClickPopupMsgYes");
		// With 71 stones stored, the five-stone buy is refused for room; with 75, even a single
		// low stone is refused.
		Play.Cur.devilStoneSaveCnt = 71;
		play.Run("click sceneMenu.onClickPopupDevilStoneBuyHigh5");
		Assert.Contains("[msg] There is no room left in the stone storage.", play.Printed);
		Play.Cur.devilStoneSaveCnt = 75;
		play.Run("click sceneManager.onClickPopupMsgYes", "click sceneMenu.onClickPopupDevilStoneBuyLow");
		// That refusal leaves a message popup open, takes no ruby and shows no result.
		Assert.True(Play.Get<sceneManager>().popupMsg.activeSelf);
		Assert.Equal(12499, Play.Cur.ruby);
		Assert.False(Menu.menuDevilStoneResult.activeSelf);
	}

	[Fact]
	public void FusionIsRefusedWithFewerThanFiveOrFromTheTopGrades()
	{
		var play = AtStoneShop(0);
		// Four grade-1 stones (types 1 to 4) at places 0 to 3, then five grade-4 stones (types 5
		// to 9) at places 4 to 8.
		for (int i = 0; i < 4; i++)
			Store(i, i + 1, 1);
		for (int i = 4; i < 9; i++)
			Store(i, i + 1, 4);
		// The first fusion is refused for too few stones. Place 4 is then chosen, and although
		// there are enough grade-4 stones, the fusion is refused because of the grade.
		play.Run("click sceneMenu.onClickPopupDevilStoneSavePopup", "click sceneMenu.onClickPopupDevilStoneSaveFusion");
		Assert.Contains("[msg] You need more stones of this grade to fuse.", play.Printed);

		play.Run("click sceneManager.onClickPopupMsgYes", "click sceneMenu.onClickPopupDevilStoneSaveNormalSelect 4",
			"click sceneMenu.onClickPopupDevilStoneSaveFusion");
		Assert.Contains("[msg] These stones cannot be fused.", play.Printed);
		// Neither refusal removes a stone; all nine stay.
		Assert.Equal(9, Play.Cur.devilStoneSaveCnt);
	}

	[Fact]
	public void StorageMovesToTheBoxAndBackAndEquipsIntoAnEmptySlotLeavingABlank()
	{
		// Slot 2 is the third equip slot, which starts empty.
		var play = AtStoneShop(0, 2);
		Store(0, 3, 1);
		Store(1, 9, 2);
		// Moves place 0 (type 3, Dim) into the box and selects it there.
		play.Run("click sceneMenu.onClickPopupDevilStoneSavePopup", "click sceneMenu.onClickPopupDevilStoneSaveMove",
			"click sceneMenu.onClickPopupDevilStoneSaveBox", "click sceneMenu.onClickPopupDevilStoneSaveBoxSelect 0");
		// One stone is left in storage and one is in the box.
		Assert.Equal((1, 1), (Play.Cur.devilStoneSaveCnt, Play.Cur.devilStoneBoxCnt));
		Assert.StartsWith("Demon stone\n(Dim)", Menu.textPopupHeroDevilStoneBoxTitle.text);

		// Moving the stone back puts it at place 1, after the grade-2 stone; selecting place 1 and
		// equipping puts it in slot 2.
		play.Run("click sceneMenu.onClickPopupDevilStoneBoxMove", "click sceneMenu.onClickPopupDevilStoneSaveNormal",
			"click sceneMenu.onClickPopupDevilStoneSaveNormalSelect 1", "click sceneMenu.onClickPopupDevilStoneSaveEquip");

		Assert.Equal((2, 0), (Play.Cur.devilStoneSaveCnt, Play.Cur.devilStoneBoxCnt));
		Assert.Equal((3, 1), (Play.Cur.devil3Type, Play.Cur.devil3Grade));
		// Place 1 becomes a blank of grade 0 while the count stays at 2, and selecting it again
		// shows (Empty).
		Assert.Equal((2, 0), (DataManager.getDevilSaveGrade(0), DataManager.getDevilSaveGrade(1)));
		Assert.StartsWith("Demon stone\n(Dim)", Menu.textPopupHeroDevilStone3Grade.text);

		play.Run("click sceneMenu.onClickMenuDevilStone 2", "click sceneMenu.onClickPopupDevilStoneSavePopup", "click sceneMenu.onClickPopupDevilStoneSaveNormalSelect 1");
		Assert.StartsWith("Demon stone\n(Empty)", Menu.textPopupHeroDevilStoneSaveTitle.text);
	}

	[Fact]
	public void FullCollectionLineAddsItsSetEffect()
	{
		var play = AtStoneShop(0);
		// Grade-5 stones of types 1 and 2 are not yet a full line, so there is no power and the
		// description ends in ???.
		Store(0, 1, 5);
		Store(1, 2, 5);
		play.Run("click sceneMenu.onClickPopupDevilStoneSavePopup", "click sceneMenu.onClickPopupDevilStoneSaveColection");
		Assert.Equal(0, Play.Get<LevelManager>().getDevilStoneAddPower());
		Assert.EndsWith("???", Menu.textPopupHeroDevilStoneSaveCollectionDesc.text);

		// The type-3 stone completes the line, and the set adds 50 magic power.
		Store(2, 3, 5);
		play.Run("click sceneMenu.onClickPopupDevilStoneSaveCollectionSelect 0");

		Assert.Equal("Set effect : Magic power : 50%", Menu.textPopupHeroDevilStoneSaveCollectionDesc.text);
		Assert.Equal(50, Play.Get<LevelManager>().getDevilStoneAddPower());
	}

	[Fact]
	public void AwakeningCountTakesEquippedAwakeningStonesOnly()
	{
		var play = new Play();
		// Grade 6 with effect type 8 in slot 1 is not counted as an awakening stone; grade 8 in
		// slot 2 is, which gives 1 / 3.
		Play.Cur.devil1Grade = 6;
		Play.Cur.devil1EffectType1 = 8;
		play.Run("click sceneMenu.onClickMenuInfo", "click sceneMenu.onClickMenuPowerOpen");
		Assert.Equal("0 / 3", Menu.textPopupOpenPowerInfoName[0].text);
		Assert.Equal("Total magic power", Menu.textPopupOpenPowerInfoArange[4].text);

		Play.Cur.devil2Grade = 8;
		// Closing and reopening the popup refreshes the count.
		play.Run("click sceneMenu.onClickPopupPowerOpenClose", "click sceneMenu.onClickMenuPowerOpen");
		Assert.Equal("1 / 3", Menu.textPopupOpenPowerInfoName[0].text);
	}

	[Fact]
	public void ScreenShakeOptionTurnsTheShakeOff()
	{
		var play = new Play();
		var cam = Camera.main.transform;
		// The camera's resting position, used for comparison.
		Vector3 at = cam.position;
		// Typing 0 into the shake option and closing the popup stores shakeScreen 0.
		play.Run("click sceneMenu.onClickMenuGameOption", "type sceneMenu.popupSetupShakeScreen 0", "click sceneMenu.onClickPopupGameOptionClose");
		Assert.Equal(0, Play.Cur.shakeScreen);

		// With shakeScreen 0 the camera does not move; with 1 it moves for a frame and is back at
		// rest after four more.
		Play.Get<CarmeraShake>().setShake(new Vector3(1f, 0f, 0f), 2);
		play.Run("frames 1");
		Assert.Equal(at, cam.position);

		Play.Cur.shakeScreen = 1;
		Play.Get<CarmeraShake>().setShake(new Vector3(1f, 0f, 0f), 2);
		play.Run("frames 1");
		Assert.NotEqual(at, cam.position);
		play.Run("frames 4");
		Assert.Equal(at, cam.position);
	}

	[Fact]
	public void BackKeyClosesTheTopPopupThenAsksBeforeQuitting()
	{
		var play = new Play();
		// The first escape closes the open achievement popup without the quit question; the
		// second, with no popup open, asks it.
		play.Run("click sceneMenu.onClickMenuAchievement", "key escape");
		Assert.False(Menu.menuAchievement.activeSelf);
		Assert.DoesNotContain("Quit the game?", play.Printed);

		play.Run("key escape");
		Assert.Contains("[msg] Quit the game?", play.Printed);
		play.Run("click sceneManager.onClickPopupMsgNo");
		// No closes the question.
		Assert.False(Play.Get<sceneManager>().popupMsg.activeSelf);
	}

	[Fact]
	public void ReviewIsAskedAfterTheHundredthReturnToTheMenu()
	{
		var play = new Play();
		// Starting from 99, the first return to the menu does not ask for a review yet; the next
		// one does.
		PlayerPrefs.SetInt("reviewCnt", 99);
		string[] stage = ["click sceneMenu.onClickMenuDugeon", "click sceneMenu.onClickPopupDugeonStart", "wait 1",
			"click sceneGame.onClickMenuPause", "click sceneGame.onClickPopupPauseClose", "wait 3"];
		play.Run(stage);
		Assert.DoesNotContain("review", play.Printed);

		play.Run(stage);
		Assert.Contains("[msg] Enjoying the game? Please leave a review!", play.Printed);
		play.Run("click sceneManager.onClickPopupMsgYes");
		// Yes stores reviewFlag 1 in PlayerPrefs.
		Assert.Equal(1, PlayerPrefs.GetInt("reviewFlag", 0));
	}
}
