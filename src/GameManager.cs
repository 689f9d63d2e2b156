/*
 * Runs the game's flow from a singleton, using static state (pause flags, timeScale, gameType,
 * gameMode) and the save record in DataManager.cur. Update ages the devil-mode timer and total
 * play time each frame, and the setTimePass family subtracts a span of elapsed seconds from each
 * saved countdown, refilling boss and arena tries when their timers run out. On a win,
 * setNextStage first calls setStageClear to advance progress for the current gameType and post
 * PlayFab statistics. It then rebuilds the stage behind a fade and, in normal mode, rolls for
 * devil power.
 */
using UnityEngine;
using DG.Tweening;
using PlayFab;
using PlayFab.ClientModels;
using System.Collections.Generic;

//게임 매니저
public class GameManager : Singleton<GameManager>
{	
	public static Dictionary<string, int> banList		= new Dictionary<string, int> ();

    public static int popupCnt = 0;
	public static bool isPause					= true;
	public static bool isHold					= false;
	public static float timeScale				= 1.0f;
	/// <summary>
	/// Game time scaled by timeScale, which checkDevilPower raises during devil mode. Code that
	/// moves by this value speeds up with it.
	/// </summary>
	public static float deltaTime {
		get {return Time.deltaTime * timeScale;}
	}
	public static GameState currentGameState 	= GameState.Menu;
	public static GameDef.GameType gameType 	= GameDef.GameType.GameType_Normal;
    public static GameDef.GameMode gameMode = GameDef.GameMode.GameMode_Normal;
    public int stageNextCnt						= 0;

    public enum GameState
    {
        None = -1,
        Menu = 0,
        Playing,
        Length,
    }

    void Start()
    {
        stageNextCnt = 0;
    }

    void Update()
    {
        // Total play time in real seconds, unscaled by devil mode, fed into the hourly leaderboard
        // value in setStageClear.
        DataManager.cur.achievementPlayTime		+= Time.deltaTime;

        // The devil timer counts down in scaled time, so devil mode lasts less real time than its
        // limit. If timeScale were 2, a 30 second limit would end after 15 real seconds. When it
        // expires, the devil visuals are hidden and normal speed is restored.
        if (DataManager.cur.timeDevilMode > 0 )
        {
            DataManager.cur.timeDevilMode	-= deltaTime;

            if (DataManager.cur.timeDevilMode <= 0 )
            {
                sceneGame.instance.objDevilCharacter.SetActive(false);

                sceneGame.instance.objDevilEffect.SetActive(false);
                timeScale = 1.0f;
            }
        }
    }

    /// <summary>
    /// Feeds one elapsed span to every saved countdown. Their crossing results are discarded here,
    /// so callers that need them must call the single setters. Hero cooldowns are aged only for the
    /// heroes below heroMax.
    /// </summary>
    public static void setTimePassAll(double timePass)
    {
        setTimePassBoss(timePass);
        setTimePassHero(timePass);
        setTimePassAdLimit(timePass);
        setTimePassArena(timePass);
        setTimePassManaStone(timePass);
        setTimePassCloudLoad(timePass);

        for (int i=0; i<DataManager.cur.heroMax; i++)
        {
            setTimePassHeroCleared(i, timePass);
        }

        setTimePassMagicBook(timePass);
    }

    /// <summary>
    /// Returns true only on the call where the timer crosses from positive to zero or below. It
    /// saves at once in that case. The timer is not clamped and keeps falling below zero.
    /// </summary>
    public static bool setTimePassMagicBook(double timePass)
    {
        bool ret = false;

        float beforeTime = DataManager.cur.magicBookTime;
        
        DataManager.cur.magicBookTime -= (float)timePass;

        if(beforeTime > 0 && DataManager.cur.magicBookTime <= 0)
        {
            ret = true;
            DataManager.saveData();
        }

        return ret;
    }

    public static bool setTimePassBoss(double timePass)
    {
        bool ret = false;

        float beforeTime = DataManager.cur.timeBoss;
        
        DataManager.cur.timeBoss-= (float)timePass;

        // When the timer runs out, tries are refilled by the number of whole boss periods in
        // timePass, or by one if the span was shorter than a period. For example, with a 600
        // second period and timePass 1500, add is 2 and remain is 300. The count rises by 2, and
        // if still under the cap the next countdown is 600 - 300 = 300.
        if(beforeTime > 0 && DataManager.cur.timeBoss <=0)
        {
            int add = (int)timePass/(int)LevelManager.instance.BOSS_TIME_LIMIT;
            int remain = (int)timePass % (int)LevelManager.instance.BOSS_TIME_LIMIT;

            int maxCnt = 0;

            // A positive tryDouble doubles the cap on stored tries.
            if(DataManager.cur.tryDouble > 0)
            {
                maxCnt = LevelManager.DEF_TRYCNT_BOSS * 2;
            }
            else
            {
                maxCnt = LevelManager.DEF_TRYCNT_BOSS;
            }
            
            if(add > 0)
            {
                DataManager.cur.tryCntBoss += add;
            }
            else
            {
                DataManager.cur.tryCntBoss ++;
            }
            
            // Once tries reach the cap, timeBoss is left at or below zero. Later calls then add
            // nothing until timeBoss is positive again.
            if(DataManager.cur.tryCntBoss >= maxCnt)
                DataManager.cur.tryCntBoss = maxCnt;
            else
                DataManager.cur.timeBoss = LevelManager.instance.BOSS_TIME_LIMIT - remain;

            ret = true;
            DataManager.saveData();
        }

        // With no tries left and no countdown running, a full period restarts so that tries can
        // refill again.
        if(DataManager.cur.tryCntBoss <= 0 && DataManager.cur.timeBoss <= 0)
        {
            DataManager.cur.timeBoss = LevelManager.instance.BOSS_TIME_LIMIT;
            DataManager.saveData();
        }

        return ret;
    }

    public static bool setTimePassHero(double timePass)
    {
        bool ret = false;
        
        float beforeTime = DataManager.cur.timeHero;

        DataManager.cur.timeHero -= (float)timePass;

        if(beforeTime > 0 && DataManager.cur.timeHero <=0)
        {
            ret = true;
        }

        return ret;
    }

    public static bool setTimePassHeroCleared(int i, double timePass)
    {
        bool ret = false;

        // Unlike the other timers, hero cooldowns are clamped at zero before being stored. This
        // keeps each hero's value from going negative.
        float hTime = Singleton<DataManager>.instance.getHeroLimitTime(i);
        float hTimeBefore = hTime;

        hTime -= (float)timePass;
        if(hTime < 0)
        {
            hTime = 0;
        }

        Singleton<DataManager>.instance.setHeroLimitTime(i, hTime);
        
        if(hTimeBefore > 0 && hTime <=0)
        {
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Like setTimePassHero, this and the next two setters only report the positive-to-expired
    /// crossing. They neither save nor clamp.
    /// </summary>
    public static bool setTimePassAdLimit(double timePass)
    {
        bool ret = false;

        float beforeTime = DataManager.cur.timeAdLimit;

        DataManager.cur.timeAdLimit -= (float)timePass;

        if(beforeTime > 0 && DataManager.cur.timeAdLimit <=0)
        {
            ret = true;
        }

        return ret;
    }

    public static bool setTimePassManaStone(double timePass)
    {
        bool ret = false;

        float beforeTime = DataManager.cur.timeManaStone;

        DataManager.cur.timeManaStone -= (float)timePass;

        if(beforeTime > 0 && DataManager.cur.timeManaStone <=0)
        {
            ret = true;
        }

        return ret;
    }

    public static bool setTimePassCloudLoad(double timePass)
    {
        bool ret = false;

        float beforeTime = DataManager.cur.timeLoadLimit;

        DataManager.cur.timeLoadLimit -= (float)timePass;

        if(beforeTime > 0 && DataManager.cur.timeLoadLimit <=0)
        {
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Mirrors setTimePassBoss for arena tries, using ARENA_TIME_LIMIT and DEF_TRYCNT_ARENA.
    /// </summary>
    public static bool setTimePassArena(double timePass)
    {
        bool ret = false;

        float beforeTime = DataManager.cur.timeArena;

        DataManager.cur.timeArena -= (float)timePass;

        if(beforeTime > 0 && DataManager.cur.timeArena <= 0)
        {
            int add = (int)timePass/(int)LevelManager.instance.ARENA_TIME_LIMIT;
            int remain = (int)timePass % (int)LevelManager.instance.ARENA_TIME_LIMIT;

            int maxCnt = 0;
            if(DataManager.cur.tryDouble > 0)
            {
                maxCnt = LevelManager.DEF_TRYCNT_ARENA * 2;
            }
            else
            {
                maxCnt = LevelManager.DEF_TRYCNT_ARENA;
            }
            
            if(add > 0)
            {
                DataManager.cur.tryCntArena += add;
            }
            else
            {
                DataManager.cur.tryCntArena ++;
            }

            if(DataManager.cur.tryCntArena >= maxCnt)
                DataManager.cur.tryCntArena = maxCnt;
            else
                DataManager.cur.timeArena = LevelManager.instance.ARENA_TIME_LIMIT - remain;
            
            ret = true;
            DataManager.saveData();
        }

        if(DataManager.cur.tryCntArena <= 0 && DataManager.cur.timeArena <= 0)
        {
            DataManager.cur.timeArena = LevelManager.instance.ARENA_TIME_LIMIT;
            DataManager.saveData();
        }

        return ret;
    }

    /// <summary>
    /// Returns an integer from x to y inclusive by taking a scaled random value modulo the span.
    /// For example, range(0, 1) yields 0 or 1, and range(0, 1000) yields 0 to 1000.
    /// </summary>
    public static int range(int x, int y)
    {
        return x + (int)(Random.value*10000000)%(y-x+1);
    }

    public static bool rangeTrueFalse()
    {
        int rand = range(0, 1);
        if(rand == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Offsets only x and y by up to size either way and keeps the z of pos.
    /// </summary>
    public static Vector3 rangeVector(Vector3 pos, float size)
    {
        float x = Random.Range(-size, size);
        float y = Random.Range(-size, size);
        return new Vector3(pos.x + x, pos.y + y, pos.z);
    }

    /// <summary>
    /// A random offset within ±10 on x and y, with z fixed at 0.
    /// </summary>
    public static Vector3 randVector()
    {
        float s = 10f;

        float x = Random.Range(-s, s);
        float y = Random.Range(-s, s);
        return new Vector3(x, y, 0);
    }

    void Awake()
    {
        isPause                                                 = true;
        Application.targetFrameRate                             = 60;
	}

	/// <summary>
	/// mpMax is set from LevelManager before units are created. Only after setup does the state
	/// switch to Playing and unpause.
	/// </summary>
	public void gameStart()
    {
        DataManager.cur.mpMax = LevelManager.instance.getManaTotal();

        UnitManager.instance.initUnitManager();

        sceneGame.instance.refreshBackGround();
        currentGameState = GameState.Playing;
		isPause		= false;
	}

    /// <summary>
    /// The error callback passed in updateScore resolves to the PlayFabError overload below. This
    /// parameterless one does nothing.
    /// </summary>
    public void OnApiCallError() { }
    void OnApiCallError(PlayFabError err)
    {
        string httpCodeMsg = string.Format("HTTP:{0}", err.HttpCode);
        string errMsg = string.Format("ERROR:{0} -- {1}", err.Error, err.ErrorMessage);
        string detailMsg = string.Empty;
        if(err.ErrorDetails != null)
        {
            foreach(KeyValuePair<string, List<string>> details in err.ErrorDetails)
            {
                detailMsg += string.Format("{0} \n", details.ToString());
            }
        }
        
        Debug.LogError(string.Format("{0}\n {1}\n {2}\n", httpCodeMsg, errMsg, detailMsg));
    }

    /// <summary>
    /// Posts nothing unless a PlayFab client is logged in. The value is truncated to int, and there
    /// is no success callback, so only failures are logged.
    /// </summary>
    public void updateScore(string name, double data)
    {
        if(PlayFabClientAPI.IsClientLoggedIn())
        {
            UpdatePlayerStatisticsRequest request   = new UpdatePlayerStatisticsRequest();
            request.Statistics = new List<StatisticUpdate>();
            request.Statistics.Add(new StatisticUpdate{StatisticName = name, Version = 0, Value = (int)data});
            PlayFabClientAPI.UpdatePlayerStatistics(request, null, OnApiCallError);
        }
    }

    public void setStageClear()
	{
		// Normal mode advances one stage and posts a new record only when stageCur passes
		// stageMax. VIP builds post to separate statistic names.
		if (gameType == GameDef.GameType.GameType_Normal)
		{
			DataManager.cur.stageCur ++;

			if(DataManager.cur.stageCur > DataManager.cur.stageMax)
			{
				DataManager.cur.stageMax = DataManager.cur.stageCur;
                if (GameDef.DEF_GAME_VIP_YN)
                    updateScore("NewMaxStageVip", DataManager.cur.stageMax);
                else
				    updateScore("NewMaxStage", DataManager.cur.stageMax);
            }
		}
		else if (gameType == GameDef.GameType.GameType_Arena)
		{
			// Win count and points grow by ceil((arenaCur + 1) / 5). For example, arenaCur 4 adds
			// 1 (multi 1, remainder 0), arenaCur 6 adds 2 (multi 1 plus 1), and arenaCur 9 adds 2.
			int multi =(DataManager.cur.arenaCur+1) / 5;

			if ((DataManager.cur.arenaCur+1)%5 > 0)
			{
				DataManager.cur.winCntArena ++;
				DataManager.cur.arenaPoint ++;
			}

			DataManager.cur.winCntArena += multi;
			DataManager.cur.arenaPoint += multi;

			int nextArena = DataManager.cur.arenaCur;
			nextArena ++;

            // With auto restart on, the same arena level is replayed, yet arenaMax still records
            // the level just beaten.
            if(DataManager.cur.arenaAutoRestart == 0)
            {
			    DataManager.cur.arenaCur = nextArena;
            }

			if(nextArena > DataManager.cur.arenaMax)
			{
				DataManager.cur.arenaMax = nextArena;
                if (GameDef.DEF_GAME_VIP_YN)
                    updateScore("NewMaxArenaVip", DataManager.cur.arenaMax);
                else
				    updateScore("NewMaxArena", DataManager.cur.arenaMax);
            }
		}
		else if(gameType == GameDef.GameType.GameType_Boss)
		{
			int multi =(DataManager.cur.bossCur+1) / 5;

			if ((DataManager.cur.bossCur+1)%5 > 0)
			{
				DataManager.cur.winCntBoss ++;
				DataManager.cur.bossPoint ++;
			}

			DataManager.cur.winCntBoss += multi;
			DataManager.cur.bossPoint += multi;

			int nextBoss = DataManager.cur.bossCur;
			nextBoss ++;

            // The boss branch follows the arena's rules and also reads arenaAutoRestart to decide
            // whether to advance.
            if(DataManager.cur.arenaAutoRestart == 0)
            {
			    DataManager.cur.bossCur = nextBoss;
            }

			if(nextBoss > DataManager.cur.bossMax)
			{
				DataManager.cur.bossMax = nextBoss;

                if (GameDef.DEF_GAME_VIP_YN)
                    updateScore("NewMaxBossVip", DataManager.cur.bossMax);
                else
				    updateScore("NewMaxBoss", DataManager.cur.bossMax);
            }
		}
        else if (gameType == GameDef.GameType.GameType_Hero)
		{
			// The beaten hero goes on cooldown before heroCur moves to the next hero.
			Singleton<DataManager>.instance.setHeroLimitTime(DataManager.cur.heroCur, LevelManager.HERO_RETRY_TIME_LIMIT);

            if(DataManager.cur.heroCur < GameDef.DEF_HERO_SIZE)
                DataManager.cur.heroCur ++;

            if(DataManager.cur.heroCur > DataManager.cur.heroMax)
            {
                DataManager.cur.heroMax = DataManager.cur.heroCur;
            }

            // After the last hero heroMax reaches DEF_HERO_SIZE, but heroCur stays on the last hero.
            if(DataManager.cur.heroCur > GameDef.DEF_HERO_SIZE - 1)
                DataManager.cur.heroCur = GameDef.DEF_HERO_SIZE - 1;
		}

        // Play seconds are converted to hours and posted only after the first hour. updateScore
        // truncates the value, so 2.7 hours is sent as 2.
        double time = DataManager.cur.achievementPlayTime / 60.0 / 60.0;

        if ( time >= 1 )
        {
            if (GameDef.DEF_GAME_VIP_YN)
                updateScore("NewMaxTimeVip", time);
            else
                updateScore("NewMaxTime", time);
        }
	}

	//다음 스테이지
	//하고
	//맵 바꾸기
	public void setNextStage()
	{
		// Progress must advance before the rebuild, so the new stage is set up from the updated
		// current stage.
		setStageClear();
		setMakeNextStage();

        if (gameType == GameDef.GameType.GameType_Normal)
        {
            stageNextCnt ++;

            // Counts normal-mode advances and wraps back to 0 at 500.
            if (stageNextCnt >= 500)
            {
                stageNextCnt = 0;
            }
        }
	}

    public void setMakeNextStage()
    {
        // Old units are removed before stage settings, UI and background are refreshed, and new
        // units are made last. Unpausing and saving come after the new stage exists.
        System.Action nextAction = delegate
        {
            UnitManager.instance.removeAll();

            sceneGame.instance.setStageSetting();
            sceneGame.instance.refreshStage();
            sceneGame.instance.refreshMP();
            sceneGame.instance.refreshBackGround();

            UnitManager.instance.makeUnit();

            isPause = false;
            DataManager.saveData();
        };

        // The simulator rebuilds at once, with no fade, start effect or devil roll.
        if (GameDef.DEF_TEST_SIMULATOR)
        {
            nextAction();
            return;
        }

        // The first callback rebuilds the stage, and the second plays the start effect and, in
        // normal mode only, rolls for devil power.
        FadeManager.instance.setFadeIn(FadeManager.timeFade, ()=>
		{
			nextAction();
		}, ()=>
		{
			UnitManager.instance.setStartEffect();

            if (gameType == GameDef.GameType.GameType_Normal)
            {
                checkDevilPower();
            }
		});
    }

    /// <summary>
    /// No roll happens while devil mode is active or at level 1 and below.
    /// </summary>
    public void checkDevilPower()
    {
        if (DataManager.cur.timeDevilMode > 0)
        {
            return;
        }

        if (DataManager.cur.lv <= 1)
            return;

        // Lower levels give a larger gap and so a chance nearer DEVIL_MODE_START_MAX. The gap and
        // the scaled step are each kept at least 1, so the chance never drops to the bare minimum.
        // For example, with REAL_MAX 100, LEVEL_MAX 10 and lv 51, the gap is 49, the step is 4 and
        // the rate is 0.4. The chance is then MIN + 0.4 × (MAX - MIN).
        int devilGap = LevelManager.DEVIL_MODE_LEVEL_REAL_MAX - DataManager.cur.lv;

        if (devilGap <= 0)
            devilGap = 1;

        float devilRate = (float)LevelManager.DEVIL_MODE_LEVEL_MAX * devilGap / LevelManager.DEVIL_MODE_LEVEL_REAL_MAX;

        int devilGetGap = (int)devilRate;

        if (devilGetGap <= 0)
            devilGetGap = 1;

        float devilGetRate = (float)devilGetGap / LevelManager.DEVIL_MODE_LEVEL_MAX;

        int devilChance = (int)( LevelManager.DEVIL_MODE_START_MIN + (LevelManager.DEVIL_MODE_START_MAX - LevelManager.DEVIL_MODE_START_MIN) * devilGetRate);

        float addDevilModeRate = LevelManager.instance.getDevilShopAddDevilModeRate();
        float addDevilPowerRate = (float)LevelManager.instance.getDevilStoneAddDevilPowerRate();

        // The stone bonus is applied only when the shop bonus is positive, and both are
        // percentages of the base chance.
        if(addDevilModeRate > 0)
        {
            devilChance += (int)(devilChance * (addDevilModeRate + addDevilPowerRate) / 100 );//악마 비율 적용
        }

        // devilChance is a percent, and multiplying by 10 compares it with a draw from 0 to 1000.
        // A chance of 11 passes on draws of 110 or less, about 111 in 1001.
        if (range(0,1000) > devilChance * 10)
        {
            return;
        }

        string notice = I18NManager.Get("DEVIL_POWER_MSG");
        
        sceneManager.instance.showPopupNotice(notice, () =>
        {
            //지속시간 증가
            float timeLimit = LevelManager.TIME_DEVIL_MODE_MAX;

            float addTime = LevelManager.instance.getDevilShopAddDevilModeTime();

            // Shop and stone bonuses compound. For example, a 30 second base with +10% and +10%
            // gives 33 and then 36.3.
            if (addTime > 0)
            {
                timeLimit += timeLimit * addTime / 100;
            }

            float stoneAddTime = (float)LevelManager.instance.getDevilStoneAddDevilPowerTime();

            if (stoneAddTime > 0)
            {
                timeLimit += timeLimit * stoneAddTime / 100;
            }

            DataManager.cur.devilPowerOpenCnt ++;

            DataManager.cur.timeDevilMode = timeLimit;

            // Speeds up scaled time until Update sees timeDevilMode expire and resets timeScale.
            timeScale = LevelManager.TIMESCALE_DEVIL_MODE;

            sceneGame.instance.objDevilCharacter.SetActive(true);

            sceneGame.instance.objDevilEffect.SetActive(true);

            UnityEngine.UI.Image img = sceneGame.instance.objDevilCharacter.GetComponent<UnityEngine.UI.Image>();

            // The devil character pops from half size to full size over 0.1 seconds.
            img.transform.localScale = new Vector3(0.5f,0.5f);
            DG.Tweening.Sequence mySequence = DOTween.Sequence();
            mySequence.Append(img.transform.DOScale(new Vector3(1.0f, 1.0f), 0.1f));

        }, 0.7f);
    }

    public void gameEnd()
	{
        currentGameState											= GameState.Menu;
        isPause														= true;
	}

	/// <summary>
	/// Normal mode uses stageCur directly. The other modes grow geometrically as START × ADD^cur,
	/// truncated to int. The parameter hides the static gameType.
	/// </summary>
	public int getStageByGameType(GameDef.GameType gameType)
	{
		int cacheStage = DataManager.cur.stageCur;
		if (gameType == GameDef.GameType.GameType_Arena)
		{
			cacheStage = (int)(LevelManager.instance.ARENA_LEVEL_START * System.Math.Pow (LevelManager.instance.ARENA_LEVEL_ADD, DataManager.cur.arenaCur));
		}
		else if (gameType == GameDef.GameType.GameType_Boss)
		{
			cacheStage = (int)(LevelManager.instance.BOSS_LEVEL_START * System.Math.Pow (LevelManager.instance.BOSS_LEVEL_ADD, DataManager.cur.bossCur));
        }
        else if (gameType == GameDef.GameType.GameType_Hero)
        {
            cacheStage = (int)(LevelManager.instance.HERO_LEVEL_START * System.Math.Pow (LevelManager.instance.HERO_LEVEL_ADD, DataManager.cur.heroCur));
        }

        return cacheStage;
	}

	public int getStageByGameType()
	{
		return getStageByGameType(gameType);
	}
}
