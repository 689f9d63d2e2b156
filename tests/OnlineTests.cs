/*
 * Drives the game through Play sessions using text commands such as "click", "type" and "wait",
 * then checks the printed output, UI objects and the current game data. Each simulated device
 * first forgets PlayFab credentials and clears the static ban list, because both live for the
 * whole process and would otherwise carry over from one device or test to the next. A second
 * device links to the first one's "playfab" folder, so two players register against one store.
 * SetTitleData rewrites that store's titleData, and a reopened session reads it. Coupon tests
 * start a local coupon server and point the game at it through an environment variable.
 */
using System.Text.Json.Nodes;
using PlayFab;

namespace Tests;

/// <summary>Nickname, leaderboards, title data (version, ban, recovery), cloud save and coupons.</summary>
public class OnlineTests
{
	// A fresh start of the app on a device: the process's log-in and ban list are gone.
	static Play Device(Play sharesServerWith = null)
	{
		PlayFabClientAPI.ForgetAllCredentials();
		GameManager.banList.Clear();
		if (sharesServerWith == null)
			return new Play();
		// Only the "playfab" folder is linked. Prefs and cloud stay under the new temp folder, so
		// the second device is a separate player with its own local save on the same server store.
		string dir = Directory.CreateTempSubdirectory("game-test-").FullName;
		Directory.CreateSymbolicLink(Path.Combine(dir, "playfab"), Path.Combine(sharesServerWith.Dir, "playfab"));
		// Passing true marks the tutorial as cleared on this device before the session starts.
		return new Play(true, dir);
	}

	/// <summary>
	/// Applies the same process-wide reset as Device but keeps the folders, so the saved data can
	/// log the player in again on start.
	/// </summary>
	static Play Reopen(Play play)
	{
		PlayFabClientAPI.ForgetAllCredentials();
		GameManager.banList.Clear();
		return play.Restart();
	}

	/// <summary>
	/// Opens the nickname popup, types the name, confirms it and answers yes to the message popup
	/// that follows.
	/// </summary>
	static void Register(Play play, string name) => play.Run(
		"click sceneMenu.onClickMenuPopupCreateNickName",
		"type sceneMenu.popupNickNameInputField " + name,
		"click sceneMenu.onClickMenuPopupNickName",
		"click sceneManager.onClickPopupMsgYes");

	// What the server's operator edits: the title data in the PlayFab store.
	static void SetTitleData(Play play, JsonObject data)
	{
		// The whole titleData object is replaced. Keys missing from the new data are gone, so the
		// second call in the version test also drops "ban".
		string path = Path.Combine(play.Dir, "playfab", "store.json");
		var store = JsonNode.Parse(File.ReadAllText(path))!;
		store["titleData"] = data;
		File.WriteAllText(path, store.ToJsonString());
	}

	static string Text(string key) => I18NManager.Get(key);

	/// <summary>
	/// Only active row objects count, and each row joins its title and data texts with a space, for
	/// example "1.Alice Stage 3".
	/// </summary>
	static string[] RankingRows() => Play.Get<sceneMenu>().textPopupRanking.Where(r => r.activeSelf)
		.Select(r => r.GetComponent<objAchievemnetItem>()).Select(i => i.textTitle.text + " " + i.textData.text).ToArray();

	[Fact]
	public void NicknameRegistersTwoPlayers()
	{
		var alice = Device();
		Register(alice, "Alice");
		Assert.Contains(Text("NICKNAME_REG_OK"), alice.Printed);
		Assert.Equal("Alice", Play.Cur.nickName);
		Assert.True(PlayFabClientAPI.IsClientLoggedIn());

		// Bob's device shares Alice's server store, so both nicknames are checked against the same
		// player list.
		var bob = Device(alice);
		Register(bob, "Bob");
		Assert.Contains(Text("NICKNAME_REG_OK"), bob.Printed);
		Assert.False(string.IsNullOrEmpty(Play.Cur.id));
	}

	[Fact]
	public void NicknameChangeAndLogInOnStart()
	{
		var play = Device();
		Register(play, "Alice");
		// The id is kept so that, after reopening, a matching id shows the saved log-in was
		// restored.
		string id = Play.Cur.id;

		play = Reopen(play);
		Assert.True(PlayFabClientAPI.IsClientLoggedIn());
		Assert.Equal(id, Play.Cur.id);

		play.Run("click sceneMenu.onClickMenuPopupChangeNickName", "type sceneMenu.popupNickNameInputField Alicia",
			"click sceneMenu.onClickMenuPopupNickName", "click sceneManager.onClickPopupMsgYes");
		Assert.Contains(Text("NICKNAME_REG_OK"), play.Printed);

		// A lost session: the change button logs the saved player back in first.
		PlayFabClientAPI.ForgetAllCredentials();
		// With credentials forgotten, this click logs the player back in instead of opening the
		// nickname popup, which is why menuNickName stays inactive.
		play.Run("click sceneMenu.onClickMenuPopupChangeNickName");
		Assert.True(PlayFabClientAPI.IsClientLoggedIn());
		Assert.False(Play.Get<sceneMenu>().menuNickName.activeSelf);

		// The row shows "Alicia" only if the nickname change reached the server before
		// updateRankingData posted stage 5.
		Play.Cur.stageMax = 5;
		play.Run("click sceneMenu.updateRankingData", "click sceneMenu.onClickMenuRank", "click sceneMenu.onClickPopupRankingTypeSelect 0");
		Assert.Equal(["1.Alicia Stage 5"], RankingRows());
	}

	[Fact]
	public void LeaderboardsShowTwoPlayersInOrder()
	{
		var alice = Device();
		Register(alice, "Alice");
		Play.Cur.stageMax = 3;
		Play.Cur.lv = 4;
		// Alice's stage 3 is posted before Bob's device exists, so the board holds both scores.
		alice.Run("click sceneMenu.updateRankingData");

		var bob = Device(alice);
		Register(bob, "마법사");
		// updateScore posts Bob's new max stage of 7 directly, without playing a stage.
		bob.Run("click GameManager.updateScore NewMaxStage 7",
			"click sceneMenu.onClickMenuRank", "click sceneMenu.onClickPopupRankingTypeSelect 0");
		// Rows are ordered by score, highest first: 7 before 3. The non-Latin nickname shows up
		// unchanged.
		Assert.Equal(["1.마법사 Stage 7", "2.Alice Stage 3"], RankingRows());
		Assert.Equal(Text("SELF_RANK") + " : 1", Play.Get<sceneMenu>().textPopupRankingSelfRank.text);

		// Board type 3 lists only Alice, and her lv of 4 appears as Level 5. The ranking menu
		// stays open after the popup closes.
		bob.Run("click sceneMenu.onClickPopupRankingClose", "click sceneMenu.onClickPopupRankingTypeSelect 3");
		Assert.Equal(["1.Alice Level 5"], RankingRows());
		Assert.True(Play.Get<sceneMenu>().menuRanking.activeSelf);
	}

	[Fact]
	public void NewerVersionShowsTheUpdatePopupAndBannedPlayersAreLeftOut()
	{
		var alice = Device();
		Register(alice, "Alice");
		Play.Cur.stageMax = 3;
		alice.Run("click sceneMenu.updateRankingData");
		var bob = Device(alice);
		Register(bob, "Bob");
		bob.Run("click GameManager.updateScore NewMaxStage 9");
		string bobId = Play.Cur.id;

		// "ban" holds ids joined by "&". A "ver" equal to DEF_VER must not print the new-version
		// message.
		SetTitleData(alice, new JsonObject { ["ver"] = GameDef.DEF_VER.ToString(), ["ban"] = bobId + "&someone" });
		alice = Reopen(alice);
		Assert.DoesNotContain(Text("LOAD_NEW_VER_GOOGLE"), alice.Printed);
		alice.Run("click sceneMenu.onClickMenuRank", "click sceneMenu.onClickPopupRankingTypeSelect 0");
		// Bob's stage 9 would rank first, so its absence shows the banned id is left out.
		Assert.Equal(["1.Alice Stage 3"], RankingRows());

		// A "ver" one above DEF_VER triggers the update message and popup on the next start.
		SetTitleData(alice, new JsonObject { ["ver"] = (GameDef.DEF_VER + 1).ToString() });
		alice = Reopen(alice);
		Assert.Contains(Text("LOAD_NEW_VER_GOOGLE"), alice.Printed);
		Assert.True(Play.Get<sceneManager>().popupMsg.activeSelf);
	}

	[Fact]
	public void AccountRecoveryAppliesOnlyARequestForThisPlayer()
	{
		var play = Device();
		Register(play, "Alice");
		// With no recovery entry in title data, the check reports NO_RECOVER and the popup is
		// dismissed.
		play.Run("click sceneMenu.setCheckRecover");
		Assert.Contains(Text("NO_RECOVER"), play.Printed);
		play.Run("click sceneManager.onClickPopupMsgYes");

		// The recovery values are key=value pairs joined by "&", split across recover_data1 and
		// recover_data2.
		var keys1 = "stage=120&level=30&staff=12&ruby=500&lvItem1=3&lvItem2=2&lvItem3=1&lvItem4=0&lvItem5=0&lvItem6=0&lvItem7=0&lvItem8=0&lvItem9=0&bossStage=7&arenaStage=9&playTime=2.5&heroStage=2";
		var keys2 = "winCntArena=11&winCntBoss=8&arenaPoint=6&mana1Mana=10&mana1Grade=1&mana2Mana=0&mana2Grade=0&lvDragonItem1=1&lvDragonItem2=0&lvDragonItem3=0&lvDragonItem4=0&lvDragonItem5=0&lvHeroItem1=1&lvHeroItem2=0&lvHeroItem3=0&lvHeroItem4=0&lvHeroItem5=0&lvHeroItem6=0&lvSkill10=0&lvMagicBook1=1&lvMagicBook2=0&lvMagicBook3=0&lvMagicBook4=0&lvMagicBook5=0&magicBookPoint=40";
		SetTitleData(play, new JsonObject { ["recover_id"] = Play.Cur.id, ["recover_data1"] = keys1, ["recover_data2"] = keys2 });
		play.Run("click sceneMenu.setCheckRecover");

		Assert.Equal(120, Play.Cur.stageMax);
		Assert.Equal(30, Play.Cur.lv);
		Assert.Equal(500, Play.Cur.ruby);
		// arenaStage=9 sets both the current and the max arena stage.
		Assert.Equal(9, Play.Cur.arenaCur);
		Assert.Equal(9, Play.Cur.arenaMax);
		// playTime=2.5 ends up as about 9000, that is 2.5 × 3600. The range allows one second of
		// play during the test.
		Assert.InRange(Play.Cur.achievementPlayTime, 9000, 9001);
		// level=30 is shown as "Lv.31", one above the stored value.
		Assert.Equal("Lv.31", Play.Get<sceneMenu>().textLv.text);
	}

	static void CloudLoad(Play play) => play.Run("click sceneMenu.onClickMenuSetup", "click sceneMenu.onClickPopupSetupCloudLoad", "click sceneManager.onClickPopupMsgYes");

	[Fact]
	public void CloudSaveThenLoadGivesTheSavedGameBack()
	{
		var play = Device();
		Play.Cur.lv = 2;
		Play.Cur.coin = 500;
		play.Run("click sceneMenu.onClickMenuSetup", "click sceneMenu.onClickPopupSetupCloudSave", "click sceneManager.onClickPopupMsgYes",
			"click sceneMenu.onClickPopupSetupClose");
		Assert.Contains(Text("CLOUD_SAVE"), play.Printed);
		// Changing coin and lv after the save lets the load prove it restored the saved values.
		Play.Cur.coin = 1;
		Play.Cur.lv = 7;

		CloudLoad(play);
		Assert.Contains(Text("CLOUD_LOAD_S"), play.Printed);
		Assert.Equal(500, Play.Cur.coin);
		Assert.Equal(2, Play.Cur.lv);
		// The load starts its lock timer at DEF_LIMIT_CLOULD_LOAD. The range allows one second to
		// have passed.
		Assert.InRange(Play.Cur.timeLoadLimit, GameDef.DEF_LIMIT_CLOULD_LOAD - 1, GameDef.DEF_LIMIT_CLOULD_LOAD);
	}

	[Fact]
	public void CloudLoadIsLockedForAnHourAfterALoad()
	{
		var play = Device();
		Play.Cur.lv = 2;
		play.Run("click sceneMenu.onClickMenuSetup", "click sceneMenu.onClickPopupSetupCloudSave", "click sceneManager.onClickPopupMsgYes");
		CloudLoad(play);
		// One second after a load, pressing load again opens no popup. Its label instead shows the
		// countdown starting "(59:".
		play.Run("click sceneManager.onClickPopupMsgYes", "wait 1", "click sceneMenu.onClickPopupSetupCloudLoad");

		Assert.False(Play.Get<sceneManager>().popupMsg.activeSelf);
		Assert.StartsWith("(59:", Play.Get<sceneMenu>().popupSetupTextCloudLoad.text);
	}

	[Fact]
	public void UndecodableCloudSaveIsNotReportedAsLoaded()
	{
		var play = Device();
		Play.Cur.lv = 5;
		Play.Cur.coin = 321;
		// A valid local save is written first. The cloud file then holds text that cannot be
		// decoded.
		DataManager.saveData(true);
		Directory.CreateDirectory(Path.Combine(play.Dir, "cloud"));
		File.WriteAllText(Path.Combine(play.Dir, "cloud", "save.txt"), "not a save");

		CloudLoad(play);
		Assert.Contains(Text("CLOUD_LOAD_F"), play.Printed);
		Assert.DoesNotContain(Text("CLOUD_LOAD_S"), play.Printed);
		// The failed load leaves coin at the local value and never starts the lock timer.
		Assert.Equal(321, Play.Cur.coin);
		Assert.True(Play.Cur.timeLoadLimit <= 0);
	}

	// The coupon server stand-in on a free port, the game's coupon host mapped to it.
	static CouponServer Coupons(Play play, params string[] lines)
	{
		// Each line is "code,type,coin,ruby". The server is disposed by the caller's using.
		string file = Path.Combine(play.Dir, "coupons.txt");
		File.WriteAllLines(file, lines);
		var server = CouponServer.Start(file);
		// GAME_HOST_MAP carries the server's HostMapEntry so the game's coupon host resolves to
		// the local server.
		Environment.SetEnvironmentVariable("GAME_HOST_MAP", server.HostMapEntry);
		return server;
	}

	static void EnterCoupon(Play play, string code) => play.Run("type sceneMenu.popupCouponInputField " + code,
		"click sceneMenu.onClickPopupCouponInput", "frames 2", "click sceneManager.onClickPopupMsgYes");

	[Fact]
	public void CouponAddsItsRewardOncePerCodeAndType()
	{
		var play = Device();
		// SPRING and SUMMER share the type couponEvent, so only the first of them can be redeemed.
		using var server = Coupons(play, "WELCOME,couponWelcome,1000,100", "SPRING,couponEvent,500,30", "SUMMER,couponEvent,700,40");
		play.Run("click sceneMenu.onClickMenuSetup", "click sceneMenu.onClickMenuCoupon");

		EnterCoupon(play, "WELCOME");
		Assert.Contains(Text("COUPON_OK"), play.Printed);
		Assert.Equal((1000d, 100d), (Play.Cur.coin, Play.Cur.ruby));

		EnterCoupon(play, "WELCOME");
		Assert.Contains(Text("COUPON_USED"), play.Printed);
		EnterCoupon(play, "SPRING");
		EnterCoupon(play, "SUMMER");
		Assert.Contains(Text("COUPON_USED_TYPE"), play.Printed);
		// Totals are WELCOME plus SPRING: 1000 + 500 coin and 100 + 30 ruby. The repeat and SUMMER
		// add nothing.
		Assert.Equal((1500d, 130d), (Play.Cur.coin, Play.Cur.ruby));
	}

	[Fact]
	public void UnknownCouponAddsNothing()
	{
		var play = Device();
		using var server = Coupons(play, "WELCOME,couponWelcome,1000,100");
		play.Run("click sceneMenu.onClickMenuSetup", "click sceneMenu.onClickMenuCoupon");
		// "WELCOM" is one letter short of a listed code, so it matches nothing.
		EnterCoupon(play, "WELCOM");

		Assert.Contains(Text("COUPON_NO_EXIST"), play.Printed);
		Assert.Equal((0d, 0d), (Play.Cur.coin, Play.Cur.ruby));
		// The input field is cleared after the refused code.
		Assert.Equal("", Play.Get<sceneMenu>().popupCouponInputField.text);
	}

	[Fact]
	public void RegistrationRefusesATakenOrEmptyName()
	{
		var alice = Device();
		Register(alice, "Alice");
		var other = Device(alice);
		// A taken name leaves the id empty and the client logged out.
		Register(other, "Alice");
		Assert.Contains(Text("NICKNAME_REG_EXIST"), other.Printed);
		Assert.Equal("", Play.Cur.id);
		Assert.False(PlayFabClientAPI.IsClientLoggedIn());

		// The typed text is a single space, which counts as no name and fails registration.
		other.Run("type sceneMenu.popupNickNameInputField  ", "click sceneMenu.onClickMenuPopupNickName");
		Assert.Contains(Text("NICKNAME_REG_FAIL"), other.Printed);
		Assert.DoesNotContain(Text("NICKNAME_REG_OK"), other.Printed);
	}
}
