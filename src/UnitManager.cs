/*
 * Runs the battle loop of the game scene: it keeps the live enemy units, flying missiles, reward
 * orbs (coin, ruby, mana) and boss projectiles in four lists, advances them every frame and
 * credits rewards to DataManager.cur when orbs arrive. makeUnit fills the unit list for the
 * current game type and precomputes the treasure reward, then Update ticks the auto-fire, teacher,
 * magic book and restart timers, resolves the lists, and checks stage clear, level-up and running
 * out of mana. A shot flows from makeMissileBySkill to makeMissile into the missile list; a
 * missile that dies goes through makeDamagedEffect to setCircleDamage or setLineDamage.
 * GameManager.isHold stops everything except queued big-hit effects, while GameManager.isPause
 * stops the battle but lets popup timers keep counting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// Other code in this class reaches the manager through Singleton&lt;UnitManager&gt;.instance as
/// well as through this, so the shared state below is the single scene-wide battle state.
/// </summary>
public class UnitManager : Singleton<UnitManager>
{
    public bool m_bPushingScreen;

    /// <summary>
    /// Counts manual fire attempts refused for lack of mana; after three warnings the next refused
    /// attempt opens the retry flow. It is cleared on any successful fire and in makeUnit.
    /// </summary>
    public int m_retryFireCnt;
    public int m_mpRefillCnt;

    /// <summary>
    /// Armed by makeUnit and cleared when the treasure popup is shown, so the treasure check in
    /// setCheckStageClear fires at most once per stage setup.
    /// </summary>
    private bool m_bCheckGetTreasure;
    /// <summary>
    /// When true in the Normal game type, setMakeRewardGold triples both the coin and ruby reward.
    /// </summary>
    public bool m_bGet3xTreasure;
    /// <summary>
    /// This flag and the ruby one below are set by the soul stone checks and cleared just before
    /// each treasure check, so they only affect the reward of the treasure currently being shown.
    /// </summary>
    public bool m_bGetSpecialCoin;
    public bool m_bGetSpecialRuby;
    /// <summary>
    /// Treasure rewards precomputed by makeUnit; setMakeRewardGold applies the ruby bonuses and
    /// multipliers on top of them when the popup closes.
    /// </summary>
    public double m_rewardCoin;
    public double m_rewardRuby;

    /// <summary>
    /// Teacher attack timer and interval; runCheckTeacher fires once m_timeTeacherCur reaches
    /// m_timeTeacherMax.
    /// </summary>
    public float   m_timeTeacherCur;
    public float   m_timeTeacherMax;
    /// <summary>
    /// Accumulates only while the retry popup is open and is cleared each time the auto-restart
    /// acts and in makeUnit.
    /// </summary>
    public float   m_timeAutoRestart;
    /// <summary>
    /// Auto-fire timer and base interval used by runCheckAuto.
    /// </summary>
    float   m_timeAutoCur;
    float   m_timeAutoMax;
    /// <summary>
    /// Seconds since resetFireTerm was last called; Awake starts it at 999 so the very first
    /// getIsFire check passes without waiting.
    /// </summary>
    float   m_timeFireTerm;
    /// <summary>
    /// Countdown shown on the reward popup; setCheckStageClear reloads it before the popup appears.
    /// </summary>
    float   m_timeRewardWait;
    /// <summary>
    /// Queue of pending big-hit effects; Update plays one every 0.1 seconds and decrements this
    /// count, so a count of 5 spreads the effects over about half a second.
    /// </summary>
    public int m_bigHitEffectCnt;
    public float m_timeBigHitEffect;
    public float m_timeMagicBookCur;
    /// <summary>
    /// Scene anchors; Start caches the world positions of the coin, ruby and MP bar anchors, and
    /// the fire points locate the staff animations.
    /// </summary>
    public GameObject m_coinPoint;
    public GameObject m_rubyPoint;
    public GameObject m_firePoint;
    public GameObject m_fireTeacherPoint;
    public GameObject m_mpBarPoint;
    /// <summary>
    /// Orb targets cached once in Start; m_posMPBarPoint.y is also the height at which boss
    /// projectiles explode.
    /// </summary>
    public Vector3 m_posCoinPoint;
    public Vector3 m_posRubyPoint;
    public Vector3 m_posMPBarPoint;
    /// <summary>
    /// Live units; entries leave through removeUnitOnStage or removeAll, and the list being empty
    /// is half of the stage-clear test.
    /// </summary>
    public List<UnitObject> m_arrUnitList = new List<UnitObject>();
    /// <summary>
    /// Missiles in flight; runCheckMissile ticks them and removes dead ones.
    /// </summary>
    public List<MissileObject> m_arrMissileList = new List<MissileObject>();
    /// <summary>
    /// Reward orbs flying to their HUD anchor; the stage cannot clear while any are still in
    /// flight.
    /// </summary>
    public List<CoinObject> m_arrGetCoinList = new List<CoinObject>();
    /// <summary>
    /// Boss projectiles, which reuse CoinObject for movement but drain mana on arrival instead of
    /// paying out.
    /// </summary>
    public List<CoinObject> m_arrBossMissile = new List<CoinObject>();

    /// <summary>
    /// Resets per-scene state; the timer maxima are copied from GameDef once here.
    /// </summary>
    void Awake()
    {
        m_bPushingScreen = false;
        m_timeAutoRestart = 0f;
        m_timeMagicBookCur = 0f;
        m_timeFireTerm = 999f;
        m_retryFireCnt = 0;
        m_mpRefillCnt = 0;
        m_bigHitEffectCnt = 0;
        m_timeBigHitEffect = 0f;

        m_bCheckGetTreasure = false;
        m_bGet3xTreasure = false;
        m_bGetSpecialCoin = false;
        m_bGetSpecialRuby = false;

        m_timeAutoCur = 0f;
        m_timeAutoMax = GameDef.DEF_AUTO_TIME_MAX;
        m_timeTeacherCur = 0f;
        m_timeTeacherMax = GameDef.DEF_TEACHER_TIME_MAX;

        m_timeRewardWait = GameDef.DEF_REWARD_WAIT_TIME;
    }

	// Use this for initialization
    void Start()
    {
        // Positions are read once, so orbs spawned later fly to where the anchors were at Start
        // even if the anchors move afterwards.
        m_posCoinPoint = m_coinPoint.GetComponent<Transform>().position;
        m_posRubyPoint = m_rubyPoint.GetComponent<Transform>().position;
        m_posMPBarPoint = m_mpBarPoint.GetComponent<Transform>().position;

        // The teacher staff is looked up through the parents of the teacher fire point and gets a
        // fixed 2.3 second timer when found.
        staff pStaff = m_fireTeacherPoint.GetComponentInParent<staff>();
        if (pStaff != null)
            pStaff.timeMax = 2.3f;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Placed before the hold check so the big-hit effects queued by the soul stone checks keep
        // playing while the game is held.
        if (m_bigHitEffectCnt > 0)
        {
            m_timeBigHitEffect += GameManager.deltaTime;
            if (m_timeBigHitEffect > 0.1f)
            {
                setBigHitEffect();
                m_bigHitEffectCnt--;
                m_timeBigHitEffect = 0f;
            }
        }

        // Held: nothing below runs, including popup countdowns.
        if (GameManager.isHold)
            return;

        // Auto-restart while the retry popup is open: after DEF_RESTART_TIME_MAX seconds either
        // the ad retry button is pressed for the player (passAd set and no restart left) or the
        // popup closes, mana is refilled and stageCur rewinds to RESTART_COUNT times restartNum
        // before the next stage is built.
        if (sceneGame.instance.popupRetry.activeSelf)
        {
            if (DataManager.cur.passAd > 0)
            {
                m_timeAutoRestart += GameManager.deltaTime;
                if (m_timeAutoRestart >= GameDef.DEF_RESTART_TIME_MAX)
                {
                    if (DataManager.cur.restart <= 0)
                        sceneGame.instance.onClickPopupRetryAd();
                    else
                    {
                        sceneGame.instance.closePopup(sceneGame.instance.popupRetry);

                        DataManager.cur.mpCur = DataManager.cur.mpMax;

                        // Stage rewind example: with a RESTART_COUNT of 10 and a restartNum of 3,
                        // play resumes at stage 30.
                        DataManager.cur.stageCur = LevelManager.RESTART_COUNT * DataManager.cur.restartNum;

                        GameManager.instance.setMakeNextStage();
                    }

                    // Clearing the timer keeps the restart from repeating on the next frame.
                    m_timeAutoRestart = 0f;
                }
            }
            else
            {
                m_timeAutoRestart += GameManager.deltaTime;
                if (m_timeAutoRestart >= GameDef.DEF_RESTART_TIME_MAX)
                {
                    sceneGame.instance.closePopup(sceneGame.instance.popupRetry);

                    DataManager.cur.mpCur = DataManager.cur.mpMax;

                    DataManager.cur.stageCur = LevelManager.RESTART_COUNT * DataManager.cur.restartNum;

                    GameManager.instance.setMakeNextStage();

                    m_timeAutoRestart = 0f;
                }
            }

            // The countdown label is refreshed every frame while the popup is open, whether or not
            // the timer fired.
            sceneGame.instance.refreshPopupRetryTime();
        }

        // Reward popup countdown; the label shows the remaining seconds through the "##0" format,
        // and reaching zero closes the popup and launches the reward orbs through
        // setMakeRewardGold, which also unpauses the game.
        if (sceneGame.instance.popupGameReward.activeSelf)
        {
            m_timeRewardWait -= GameManager.deltaTime;
            sceneGame.instance.textPopupRewardCount.text = string.Format(I18NManager.GetLocalI18N("TRASURE_AUTO_GET"), m_timeRewardWait.ToString("##0"));

            if (m_timeRewardWait <= 0)
            {
                sceneManager.instance.closePopup(sceneGame.instance.popupGameReward);
                setMakeRewardGold();
            }
        }

        // Paused: popups above still count down, but no units, missiles or orbs move forward.
        if (GameManager.isPause)
            return;

        // Fire spacing only advances while the battle runs.
        m_timeFireTerm += GameManager.deltaTime;

        // Missiles resolve first so their damage and kills are in place before units are
        // processed, and orbs spawned by removed units are then advanced in the same frame.
        runCheckMissile();
        runCheckEnermy();
        runCheckCoinObject();
        runCheckBossMissile();

        runCheckAuto();

        runCheckTeacher();

        // The magic book only attacks while there is mana, a live enemy, and enough mana for the
        // current skill.
        if (DataManager.cur.mpCur > 0 && getLiveEnermyCnt() > 0 && getIsFireMissile())
        {
            runCheckMagicBook();
        }

        setCheckStageClear();

        setCheckLvUp();

        // The isPause check stops a retry on the frame that setCheckStageClear paused the game for
        // a clear.
        if (DataManager.cur.mpCur <= 0 && GameManager.isPause == false)
        {
            sceneGame.instance.onClickRetry();
        }
    }

    /// <summary>
    /// Entry point for building a stage; everything happens in makeUnit.
    /// </summary>
    public void initUnitManager()
    {
        makeUnit();
    }

    /// <summary>
    /// Reports whether more than the fire spacing has passed since resetFireTerm; the four heavy
    /// skills use the longer DEF_FIRE_TERM_LIMIT_L, every other skill uses DEF_FIRE_TERM_LIMIT.
    /// </summary>
    public bool getIsFire()
    {
        float limitFireTerm = 0f;
        // skillOpenCur is stored as an int and cast to the enum for the comparison.
        GameDef.eSkillType skillType = (GameDef.eSkillType)DataManager.cur.skillOpenCur;
        if (skillType == GameDef.eSkillType.Skill_BigFire || skillType == GameDef.eSkillType.Skill_Meteor || skillType == GameDef.eSkillType.Skill_IceField || skillType == GameDef.eSkillType.Skill_MeteorShower)
        {
            limitFireTerm = GameDef.DEF_FIRE_TERM_LIMIT_L;
        }
        else
        {
            limitFireTerm = GameDef.DEF_FIRE_TERM_LIMIT;
        }

        if (m_timeFireTerm > limitFireTerm)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The only place m_timeFireTerm is zeroed, since the field is private.
    /// </summary>
    public void resetFireTerm()
    {
        m_timeFireTerm = 0f;
    }

    /// <summary>
    /// Periodic magic book attack. It needs a level above zero, a visible book icon and a book
    /// level above zero, and returns before touching the timer otherwise, so the timer keeps its
    /// value while those conditions fail.
    /// </summary>
    public void runCheckMagicBook()
    {
        if (DataManager.cur.lv <= 0)
            return;

        if (sceneGame.instance.objIconMagicBook.activeSelf == false)
            return;

        int type = DataManager.cur.magicBookType;
        int bookLv = DataManager.instance.getMagicBookLv(type);
        if (bookLv <= 0)
        {
            return;
        }

        m_timeMagicBookCur += GameManager.deltaTime;

        // The interval comes from LevelManager for the current book type and is checked against
        // the timer every frame.
        float fireTerm = LevelManager.instance.getMagicBookFrieTerm(type);

        if (m_timeMagicBookCur >= fireTerm)
        {
            Transform trsMagicBook = sceneGame.instance.objIconMagicBook.GetComponent<Transform>();
            Vector3 posMagicBook = trsMagicBook.position;

            // Distance 0 means any live unit; Update has already checked that one exists, so the
            // zero-vector fallback is not expected here.
            Vector3 posEnermy = getRandomEnemryPos(Vector3.zero);

            // Book type 0 launches a travelling missile; types 1 to 3 strike the enemy position at
            // once, and every other value uses MagicMissile_05.
            if (type == 0)
            {
                MissileObject missile = ResourceManager.instance.getMissile(GameDef.MissileType.MagicMissile_01, posMagicBook, posEnermy);
                if (missile != null)
                {
                    m_arrMissileList.Add(missile);
                }
            }
            else if (type == 1)
            {
                double damage = LevelManager.instance.getMissileDamage(GameDef.MissileType.MagicMissile_02);
                makeDamagedEffect(GameDef.MissileType.MagicMissile_02, posEnermy, damage);
            }
            else if (type == 2)
            {
                double damage = LevelManager.instance.getMissileDamage(GameDef.MissileType.MagicMissile_03);
                makeDamagedEffect(GameDef.MissileType.MagicMissile_03, posEnermy, damage);
            }
            else if (type == 3)
            {
                double damage = LevelManager.instance.getMissileDamage(GameDef.MissileType.MagicMissile_04);
                makeDamagedEffect(GameDef.MissileType.MagicMissile_04, posEnermy, damage);
            }
            else
            {
                double damage = LevelManager.instance.getMissileDamage(GameDef.MissileType.MagicMissile_05);
                makeDamagedEffect(GameDef.MissileType.MagicMissile_05, posEnermy, damage);
            }

            // Reset only after an attack, so an interval short enough to pass in one frame still
            // fires at most once per frame.
            m_timeMagicBookCur = 0f;
        }
    }

    /// <summary>
    /// The teacher attacks only below DEF_TEACHER_HEP_LV and while units exist.
    /// </summary>
    public void runCheckTeacher()
    {
        if (DataManager.cur.lv >= GameDef.DEF_TEACHER_HEP_LV)
            return;

        if (m_arrUnitList.Count <= 0)
            return;

        m_timeTeacherCur += GameManager.deltaTime;

        // While no unit is alive the timer keeps growing past the maximum, so the teacher fires at
        // once when a live unit appears.
        if (m_timeTeacherCur >= m_timeTeacherMax && getLiveEnermyCnt() > 0)
        {
            setTeacherFire();

            m_timeTeacherCur = 0f;
        }
    }

	/// <summary>
	/// Walks the list backwards so Remove does not skip entries; missiles added while walking land
	/// past the current index and are first ticked on the next frame.
	/// </summary>
	void runCheckMissile()
    {
        for( int i = m_arrMissileList.Count - 1; i >= 0; i-- )
        {
            MissileObject pMissile = m_arrMissileList[i];
            Vector3 pos = pMissile.cachedTransform.position;

            // Periodic tail effect: each time the countdown expires it is reloaded from
            // LevelManager and runCheckMissileSub runs once.
            if (pMissile.m_bHaveTailDamage)
            {
                pMissile.m_timeTailDamage -= GameManager.deltaTime;
                if (pMissile.m_timeTailDamage <= 0f)
                {
                    pMissile.m_timeTailDamage = LevelManager.instance.getMissileTailTime(pMissile.m_type);

                    runCheckMissileSub(pMissile);
                }
            }

            // Second tail channel on a period 3.5 times the first; only MissileType_07 acts on it
            // in runCheckMissileSub2.
            if (pMissile.m_bHaveTailDamage2)
            {
                pMissile.m_timeTailDamage2 -= GameManager.deltaTime;
                if (pMissile.m_timeTailDamage2 <= 0f)
                {
                    pMissile.m_timeTailDamage2 = LevelManager.instance.getMissileTailTime(pMissile.m_type) * 3.5f;

                    runCheckMissileSub2(pMissile);
                }
            }

            // Missiles with a lifetime are marked dead when it runs out and are handled by the
            // block below in the same pass.
            if (pMissile.m_bHaveLifeTime)
            {
                pMissile.m_timeLife -= GameManager.deltaTime;
                if (pMissile.m_timeLife <= 0f)
                {
                    pMissile.m_isDead = true;
                }
            }

            // On death the impact effect and its damage run at the last position unless
            // m_bNoDamageEffet is set, then the missile leaves the list before being pooled or
            // destroyed.
            if (pMissile.m_isDead)
            {
                if (pMissile.m_bNoDamageEffet == false)
                {
                    makeDamagedEffect(pMissile.m_type, pos, pMissile.m_damage);
                }

                m_arrMissileList.Remove(pMissile);
                removeMissile(pMissile);
            }
        }
    }

    /// <summary>
    /// Tail behaviour per missile type; types not listed here do nothing on a tail tick.
    /// </summary>
    void runCheckMissileSub(MissileObject obj)
    {
        Vector3 pos = obj.cachedTransform.position;

        // MissileType_03 deals its own impact damage at its current position on every tick.
        if (obj.m_type == GameDef.MissileType.MissileType_03)
        {
            makeDamagedEffect(obj.m_type, pos, obj.m_damage);
        }
        else if (obj.m_type == GameDef.MissileType.MissileType_05)
        {
            // MissileType_05 sheds a smaller basic missile aimed at GameManager.rangeVector(pos,
            // 10f), carrying the parent's damage.
            Vector3 vTarget = GameManager.rangeVector(pos, 10f);
            MissileObject pMissile = ResourceManager.instance.getMissile(GameDef.MissileType.MissileType_01, pos, vTarget);
            if (pMissile != null)
            {
                pMissile.m_damage = obj.m_damage;
                pMissile.cachedTransform.localScale = new Vector3(0.82f, 0.82f, 0.82f);
                m_arrMissileList.Add(pMissile);
            }
        }
        else if (obj.m_type == GameDef.MissileType.MissileType_07)
        {
            // MissileType_07 sheds a basic missile at the nearest live unit; the child has no
            // impact effect of its own.
            Vector3 vTarget = getNearestEnemryPos(pos);
            if (m_arrUnitList.Count > 0)
            {
                MissileObject pMissile = ResourceManager.instance.getMissile(GameDef.MissileType.MissileType_01, pos, vTarget);
                if (pMissile != null)
                {
                    pMissile.m_damage = obj.m_damage;
                    pMissile.cachedTransform.localScale = new Vector3(0.72f, 0.72f, 0.72f);
                    pMissile.m_bNoDamageEffet = true;
                    m_arrMissileList.Add(pMissile);
                }
            }
        }
        else if (obj.m_type == GameDef.MissileType.MissileType_08)
        {
            // MissileType_08 strikes a random live unit within its attack range; the zero vector
            // means none was found and the strike is skipped.
            float distance = LevelManager.instance.getMissileAttackRange(obj.m_type);
            Vector3 posEnermy = getRandomEnemryPos(pos, distance);
            if (m_arrUnitList.Count > 0 && posEnermy != Vector3.zero)
                makeDamagedEffect(obj.m_type, posEnermy, obj.m_damage);
        }
        else if (obj.m_type == GameDef.MissileType.MissileType_10)
        {
            // MissileType_10 repeats a strike GameManager.range(1, 2) times, each at a random live
            // unit inside its range, skipping a strike when none is in range.
            int strikeCnt = GameManager.range(1, 2);
            for (int i = 0; i < strikeCnt; i++)
            {
                float distance = LevelManager.instance.getMissileAttackRange(obj.m_type);
                int enermyCnt = getLiveEnermyCnt(pos, distance);
                if (enermyCnt > 0)
                {
                    Vector3 posEnermy = getRandomEnemryPos(pos, distance);
                    makeDamagedEffect(GameDef.MissileType.MissileType_10, posEnermy, obj.m_damage);
                }
            }
        }
    }

    /// <summary>
    /// Second tail channel; MissileType_07 hits everything within its attack range of its own
    /// position.
    /// </summary>
    void runCheckMissileSub2(MissileObject obj)
    {
        Vector3 pos = obj.cachedTransform.position;

        if (obj.m_type == GameDef.MissileType.MissileType_07)
        {
            float distance = LevelManager.instance.getMissileAttackRange(obj.m_type);
            setCircleDamage(pos, obj.m_damage, distance);
        }
    }

    /// <summary>
    /// Auto-fire works only when auto is on, in the Normal game type and with mana left.
    /// </summary>
    public void runCheckAuto()
    {
        if (DataManager.cur.auto <= 0)
            return;

        if (GameManager.gameType != GameDef.GameType.GameType_Normal)
            return;

        if (DataManager.cur.mpCur <= 0)
            return;

        m_timeAutoCur += GameManager.deltaTime;

        float autoLimit = m_timeAutoMax;
        // autoSpeed shortens the interval by half a second; with an m_timeAutoMax of 2.0 the shot
        // comes every 1.5 seconds.
        if (DataManager.cur.autoSpeed > 0)
        {
            autoLimit = m_timeAutoMax - 0.5f;
        }

        if (m_timeAutoCur >= autoLimit  && getLiveEnermyCnt() > 0)
        {
            // Targets the live unit nearest the end of the list; the timer is cleared even when no
            // target is returned.
            Vector3 posEnermy = getEndEnemryPos(Vector3.zero);
            if (posEnermy != Vector3.zero)
            {
                makeMissileBySkill(posEnermy);
            }

            m_timeAutoCur = 0f;
        }
    }

    /// <summary>
    /// Returns the live unit with the highest list index that passes the distance filter. Because
    /// &amp;&amp; binds tighter than ||, the test reads (distance &gt; 0 and closer than distance)
    /// or distance is 0, so 0 means no limit and a negative distance matches nothing.
    /// </summary>
    Vector3 getEndEnemryPos(Vector3 pos, float distance = 0f)
    {
        for (int i = m_arrUnitList.Count - 1; i >= 0; i--)
        {
            UnitObject pUnit = m_arrUnitList[i];
            Vector3 p = pUnit.cachedTransform.position;
            float dis = Util.get2dDistance(pos, p);
            if (pUnit.isDead() == false)
            {
                if (distance > 0f && dis < distance || distance == 0f)
                    return p;
            }
        }

        // The zero vector doubles as "no unit", so a unit standing exactly at the origin looks the
        // same as none.
        return Vector3.zero;
    }

    /// <summary>
    /// Collects the indexes of matching live units into an array sized to the list, then picks one
    /// with GameManager.range. With unit 0 dead and units 1 and 2 alive, arrIndex starts [1, 2],
    /// cnt is 2 and range(0, 1) chooses between them.
    /// </summary>
    Vector3 getRandomEnemryPos(Vector3 pos, float distance = 0f)
    {
        int cnt = 0;
        int[] arrIndex = new int[m_arrUnitList.Count];
        for (int i = 0; i < m_arrUnitList.Count; i++)
        {
            UnitObject pUnit = m_arrUnitList[i];
            Vector3 p = pUnit.cachedTransform.position;

            float dis = Util.get2dDistance(pos, p);
            if (pUnit.isDead() == false)
            {
                if (distance > 0f && dis < distance || (pUnit.isDead() == false && distance == 0))
                {
                    arrIndex[cnt] = i;
                    cnt++;
                }
            }   
        }

        if (cnt > 0)
        {
            int index = 0;
            if (cnt > 1)
                index = GameManager.range(0, cnt - 1);

            return m_arrUnitList[arrIndex[index]].cachedTransform.position;
        }
        // Same zero-vector sentinel as getEndEnemryPos when nothing matches.
        return Vector3.zero;
    }

    /// <summary>
    /// The teacher hits a random live unit with a fixed 5000 damage in a 1.2 radius;
    /// runCheckTeacher only calls it while a live unit exists.
    /// </summary>
    public void setTeacherFire()
    {
        setFireTeacherMotion();
        Vector3 posEnermy = getRandomEnemryPos(Vector3.zero);

        makeEffect(GameDef.EffectType.EffectType_DamageTeacher, posEnermy);

        setCircleDamage(posEnermy, 5000, 1.2f);
    }

    /// <summary>
    /// Scans from the end with a strict less-than, so between two units at the same distance the
    /// one with the higher index wins.
    /// </summary>
    Vector3 getNearestEnemryPos(Vector3 pos, float distance = 0f)
    {
        float closestDistance = float.MaxValue;
        UnitObject pNearest = null;
        for (int i = m_arrUnitList.Count - 1; i >= 0; i--)
        {
            UnitObject pUnit = m_arrUnitList[i];
            Vector3 p = pUnit.cachedTransform.position;
            float dis = Util.get2dDistance(pos, p);
            if (dis < closestDistance && pUnit.isDead() == false)
            {
                if (distance > 0f && dis < distance || distance == 0f)
                {
                    closestDistance = dis;
                    pNearest = pUnit;
                }
            }
        }

        if (pNearest != null)
        {
            return pNearest.cachedTransform.position;
        }

        return Vector3.zero;
    }

    /// <summary>
    /// Strict distance test, so a distance of 0 counts nobody.
    /// </summary>
    public int getLiveEnermyCnt(Vector3 pos, float distance)
    {
        int cnt = 0;
        for (int i = m_arrUnitList.Count - 1; i >= 0; i--)
        {
            UnitObject pUnit = m_arrUnitList[i];
            Vector3 p = pUnit.cachedTransform.position;
            float dis = Util.get2dDistance(pos, p);
            if (pUnit.isDead() == false && dis < distance)
            {
                cnt++;
            }
        }
        return cnt;
    }

    public int getLiveEnermyCnt()
    {
        int cnt = 0;
        for (int i = m_arrUnitList.Count - 1; i >= 0; i--)
        {
            UnitObject pUnit = m_arrUnitList[i];
            if (pUnit.isDead() == false)
            {
                cnt++;
            }
        }
        return cnt;
    }

    /// <summary>
    /// Picks the visual effect for the missile type, then applies the matching damage shape. Types
    /// without a case here (for example MissileType_01, 05, 06 and 07) get EffectType_Damage_01 and
    /// no damage.
    /// </summary>
    void makeDamagedEffect(GameDef.MissileType type, Vector3 pos, double damage, bool bWithDamage = true)
    {
        GameDef.EffectType effectType = GameDef.EffectType.EffectType_Damage_01;
        if (type == GameDef.MissileType.MagicMissile_01) effectType = GameDef.EffectType.EffectType_MagicBookDamage_01;
        else if (type == GameDef.MissileType.MagicMissile_02) effectType = GameDef.EffectType.EffectType_MagicBookDamage_02;
        else if (type == GameDef.MissileType.MagicMissile_03) effectType = GameDef.EffectType.EffectType_MagicBookDamage_03;
        else if (type == GameDef.MissileType.MagicMissile_04) effectType = GameDef.EffectType.EffectType_MagicBookDamage_04;
        else if (type == GameDef.MissileType.MagicMissile_05) effectType = GameDef.EffectType.EffectType_MagicBookDamage_05;
        else if (type == GameDef.MissileType.MissileType_02) effectType = GameDef.EffectType.EffectType_Damage_02;
        else if (type == GameDef.MissileType.MissileType_03)
        {
            // The lightning strike picks one of two effects at random and moves its point by up to
            // 0.05 on x and y; the moved point is also the centre of the damage below.
            if (GameManager.range(0, 1) == 0) effectType = GameDef.EffectType.EffectType_Damage_03_01;
            else effectType = GameDef.EffectType.EffectType_Damage_03_02;

            float lightingValue = 0.05f;
            float offsetX = UnityEngine.Random.Range(-lightingValue, lightingValue);
            float offsetY = UnityEngine.Random.Range(-lightingValue, lightingValue);
            pos = pos + new Vector3(offsetX, offsetY, 0f);
        }

        // pEffectBase keeps the main effect; makeEffect returns null for every type except
        // EffectType_Damage_02 when reduceEffect is 1, which keeps that setting from nulling the
        // effect MissileType_02 reads its angle from.
        EffectBase pEffectBase = null;
        if (type == GameDef.MissileType.MissileType_04)
        {
            pEffectBase = makeEffect(GameDef.EffectType.Damage_04_01, pos);
            makeEffect(GameDef.EffectType.EffectType_Damage_04_02, pos);
            makeEffect(GameDef.EffectType.EffectType_Damage_04_03, pos);
        }
        else if (type == GameDef.MissileType.MissileType_08)
        {
            pEffectBase = makeEffect(GameDef.EffectType.EffectType_Damage_08_01, pos);
        }
        else if (type == GameDef.MissileType.MissileType_09)
        {
            pEffectBase = makeEffect(GameDef.EffectType.EffectType_Damage_09_01, pos);
            makeEffect(GameDef.EffectType.EffectType_Damage_09_02, pos);
            makeEffect(GameDef.EffectType.EffectType_Damage_09_02, pos);
            makeEffect(GameDef.EffectType.EffectType_Damage_09_02, pos);
            makeEffect(GameDef.EffectType.EffectType_Damage_04_03, pos);
        }
        else if (type == GameDef.MissileType.MissileType_10)
        {
            pEffectBase = makeEffect(GameDef.EffectType.Damage_04_01, pos);
        }
        else
        {
            pEffectBase = makeEffect(effectType, pos);
        }

        // MissileType_02 damages along a line whose direction is the x Euler angle of its effect.
        if (type == GameDef.MissileType.MissileType_02)
        {
            float rot = pEffectBase.cachedTransform.transform.rotation.eulerAngles.x;

            float DamageDistance = LevelManager.instance.getMissileAttackRange(type);
            if (bWithDamage)
                setLineDamage(pos, rot, damage, DamageDistance);
        }
        else if (type == GameDef.MissileType.MissileType_03 || 
            type == GameDef.MissileType.MissileType_04 ||
            type == GameDef.MissileType.MissileType_08 ||
            type == GameDef.MissileType.MissileType_10 ||
            type == GameDef.MissileType.MissileType_09 ||
            type == GameDef.MissileType.MagicMissile_02 ||
            type == GameDef.MissileType.MagicMissile_03 ||
            type == GameDef.MissileType.MagicMissile_04 || 
            type == GameDef.MissileType.MagicMissile_05)
        {
            // MissileType_10 borrows the attack range of MissileType_04; every other circle type
            // uses its own range.
            float DamageDistance = 0f;
            if (type == GameDef.MissileType.MissileType_10)
                DamageDistance = LevelManager.instance.getMissileAttackRange(GameDef.MissileType.MissileType_04);
            else
                DamageDistance = LevelManager.instance.getMissileAttackRange(type);

            // With bWithDamage false only the visuals play.
            if (bWithDamage)
            {
                // Magic books 03, 04 and 05 roll GameManager.range(0, 1000) against
                // DEF_MAGICBOOK_RATE; on a hit, units killed by this blast drop a mana, ruby or
                // gold orb respectively.
                if (type == GameDef.MissileType.MagicMissile_03 && GameManager.range(0, 1000) <= GameDef.DEF_MAGICBOOK_RATE)
                    setCircleDamage(pos, damage, DamageDistance, true);
                else if (type == GameDef.MissileType.MagicMissile_04 && GameManager.range(0, 1000) <= GameDef.DEF_MAGICBOOK_RATE)
                    setCircleDamage(pos, damage, DamageDistance, false, true);
                else if (type == GameDef.MissileType.MagicMissile_05 && GameManager.range(0, 1000) <= GameDef.DEF_MAGICBOOK_RATE)
                    setCircleDamage(pos, damage, DamageDistance, false, false, true);
                else
                    setCircleDamage(pos, damage, DamageDistance);
            }
        }
    }

    /// <summary>
    /// Hits units within DamageDistance whose direction from pos is within 30 degrees of rot or of
    /// rot plus 180, i.e. a band through pos both ways.
    /// </summary>
    void setLineDamage(Vector3 pos, float rot, double damage, float DamageDistance)
    {
        for (int i = m_arrUnitList.Count - 1; i >= 0; i--)
        {
            UnitObject pUnit = m_arrUnitList[i];
            Vector3 p = pUnit.cachedTransform.position;
            float dis = Util.get2dDistance(pos, p);
            // Atan2 gives -180 to 180 degrees while rot comes from Euler angles in 0 to 360;
            // DeltaAngle compares them across the wrap. With rot 10, rot2 is 190, and a unit at
            // -170 degrees gives a gap of 0 to rot2, so it is hit.
            float angle = Mathf.Atan2(p.y - pos.y, p.x - pos.x) * Mathf.Rad2Deg;

            float rot1 = rot;
            float rot2 = rot + 180f;
            if (rot2 >= 360)
                rot2 = rot2 - 360;

            float disAngle1 = Mathf.Abs(Mathf.DeltaAngle(angle, rot1));
            float disAngle2 = Mathf.Abs(Mathf.DeltaAngle(angle, rot2));
            
            float maxAngleGap = 30f;
            if (disAngle1 < maxAngleGap || disAngle2 < maxAngleGap)
            {
                if (dis < DamageDistance)
                {
                    pUnit.setDamage(damage, pos);
                    // The shake direction points from the strike centre to the unit, once per unit
                    // hit.
                    CarmeraShake.instance.setShake(p - pos, 2, 0.037f);
                }
            }
        }
    }

    /// <summary>
    /// Damages every unit strictly closer than DamageDistance. The optional flags are checked in
    /// order mana, ruby, gold, so only the first flag that is set pays out, and only for units dead
    /// after this hit.
    /// </summary>
    void setCircleDamage(Vector3 pos, double damage, float DamageDistance, bool bGetMana = false, bool bGetRuby = false, bool bGetGold = false)
    {
        for (int i = m_arrUnitList.Count - 1; i >= 0; i--)
        {
            UnitObject pUnit = m_arrUnitList[i];
            Vector3 p = pUnit.cachedTransform.position;
            float dis = Util.get2dDistance(pos, p);
            if (dis < DamageDistance)
            {
                pUnit.setDamage(damage, pos);
                CarmeraShake.instance.setShake(p - pos, 2, 0.037f);

                if (pUnit.isDead() && bGetMana)
                {
                    CoinObject pCoin = makeCoin(pUnit.cachedTransform.position, m_posMPBarPoint, GameDef.EffectType.EffectType_ManaBallMove, CoinObject.CoinType.CoinType_mana);
                    // A mana orb carries mpMax times ENRMY_BOSS_KILL_MANA_RATE, the same amount
                    // paid for killing a boss in removeUnitOnStage.
                    pCoin.m_data = DataManager.cur.mpMax * LevelManager.instance.ENRMY_BOSS_KILL_MANA_RATE;
                }
                else if (pUnit.isDead() && bGetRuby)
                {
                    CoinObject pCoin = makeCoin(pUnit.cachedTransform.position, m_posRubyPoint, GameDef.EffectType.EffectType_ManaBallMove, CoinObject.CoinType.CoinType_ruby);
                    pCoin.m_data = 1;
                }
                else if (pUnit.isDead() && bGetGold)
                {
                    // The gold orb starts 0.1 below the unit and pays the normal per-unit coin
                    // value.
                    CoinObject pCoin = makeCoin(pUnit.cachedTransform.position + new Vector3(0f, -0.1f, 0f), m_posCoinPoint, GameDef.EffectType.EffectType_ManaBallMove, CoinObject.CoinType.CoinType_coin);
                    pCoin.m_data = getCoinByNorStageUnit();
                }
            }
        }
    }

    /// <summary>
    /// An orb arrives when it passes its target height: coin and ruby orbs fly up, so they count
    /// once above the target, mana orbs fly down to the MP bar, so they count once below it;
    /// m_bEndLife also ends any orb.
    /// </summary>
    void runCheckCoinObject()
    {
        for (int i = m_arrGetCoinList.Count - 1; i >= 0; i--)
        {
            CoinObject pCoinObj = m_arrGetCoinList[i];
            Vector3 p = pCoinObj.cachedTransform.position;

            if (pCoinObj.m_bEndLife || ( p.y > pCoinObj.m_posTarget.y && pCoinObj.m_type == CoinObject.CoinType.CoinType_coin) ||
                (p.y > pCoinObj.m_posTarget.y && pCoinObj.m_type == CoinObject.CoinType.CoinType_ruby) || 
               (p.y < pCoinObj.m_posTarget.y && pCoinObj.m_type == CoinObject.CoinType.CoinType_mana))
            {
                CoinObject.CoinType type = pCoinObj.m_type;
                // The burst plays at the target, not at the orb, so it always lands on the HUD
                // anchor.
                makeEffect(GameDef.EffectType.EffectType_CoinBallExplosion, pCoinObj.m_posTarget);
                m_arrGetCoinList.Remove(pCoinObj);
                removeCoinObj(pCoinObj);

                // The value is read after removeCoinObj; the C# object stays readable after
                // Destroy, so the credit still applies.
                if (type == CoinObject.CoinType.CoinType_coin)
                {
                    DataManager.cur.coin += pCoinObj.m_data;
                }
                else if (type == CoinObject.CoinType.CoinType_ruby)
                {
                    DataManager.cur.ruby += pCoinObj.m_data;
                }
                else if (type == CoinObject.CoinType.CoinType_mana)
                {
                    DataManager.cur.mpCur += pCoinObj.m_data;
                }

                // Mana refreshes the MP bar; coins and rubies share the coin HUD refresh.
                if (type == CoinObject.CoinType.CoinType_mana)
                    sceneGame.instance.refreshMP();
                else
                    sceneGame.instance.refreshCoin();
            }
        }
    }

    /// <summary>
    /// Boss projectiles wait, then launch toward the MP bar line; each one that crosses the line or
    /// ends its life explodes there and drains mana once.
    /// </summary>
    void runCheckBossMissile()
    {
        for (int i = m_arrBossMissile.Count - 1; i >= 0; i--)
        {
            CoinObject pCoinObj = m_arrBossMissile[i];
            Vector3 p = pCoinObj.cachedTransform.position;

            if (pCoinObj.m_bWait)
            {
                pCoinObj.m_timeWaitCur += GameManager.deltaTime;
                // Each projectile has its own wait set by makeBossMissileWait, which staggers the
                // launches of a volley.
                if (pCoinObj.m_timeWaitCur > pCoinObj.m_timeWaitMax)
                {
                    pCoinObj.m_bWait = false;

                    pCoinObj.moveTo(pCoinObj.m_posTarget, GameDef.DEF_BOSS_MISSILE_SPEED_START, false, GameDef.DEF_BOSS_MISSILE_SPEED_ADD);
                }
            }

            if (pCoinObj.m_bEndLife || p.y < m_posMPBarPoint.y)
            {
                // The explosion is drawn at the projectile's x but on the MP bar line.
                Vector3 pos = new Vector3(pCoinObj.cachedTransform.position.x, m_posMPBarPoint.y, 0f);
                makeEffect(GameDef.EffectType.EffectType_EnermyBossFireExplosion, pos);
                m_arrBossMissile.Remove(pCoinObj);
                removeCoinObj(pCoinObj);

                setBossDamage();
            }
        }
    }

    /// <summary>
    /// Mana drain per boss hit: mpMax times ENRMY_BOSS_GET_MANA_RATE, reduced by the magic defense
    /// fraction, at least 1, and never leaving mana below 0. With mpMax 1000, rate 0.1 and defense
    /// 0.2 the drain is 100 minus 20, so 80.
    /// </summary>
    public void setBossDamage()
    {
        double dec = DataManager.cur.mpMax * LevelManager.instance.ENRMY_BOSS_GET_MANA_RATE;
        dec -= dec * LevelManager.instance.getItemAddMagicDefense();
        if (dec < 1) dec = 1;

        DataManager.cur.mpCur -= dec;
        if (DataManager.cur.mpCur < 0) DataManager.cur.mpCur = 0;

        sceneGame.instance.refreshMP();
    }

	/// <summary>
	/// Acts on flags that units raise about themselves and clears each one after handling it; units
	/// spawned here are appended past the current index.
	/// </summary>
	void runCheckEnermy()
    {
        for( int i  = m_arrUnitList.Count - 1; i >= 0; i-- )
        {
            UnitObject pUnit = m_arrUnitList[i];
            Vector3 pos = pUnit.cachedTransform.position;

            if (pUnit.m_bHaveDamage)
            {
                // The damage effect is dropped once the unit's damage timer reaches zero.
                if (pUnit.m_damageTimeMax <= 0)
                {
                    removeUnitEffect(pUnit);
                    pUnit.m_bHaveDamage = false;
                }
            }

            // A boss request goes to setHeroFire for hero units and setBossFire otherwise, and is
            // then cleared so it runs once per request.
            if (pUnit.m_bHaveBossMissile)
            {
                if (pUnit.m_bHero)
                {
                    setHeroFire(pUnit);
                }
                else
                {
                    setBossFire(pUnit);
                }

                pUnit.m_bHaveBossMissile = false;
            }

            // The lighting alien fires a MissileType_06 at the nearest live unit from its own
            // position.
            if (pUnit.m_bHaveLightingAlien)
            {
                Vector3 vTarget = getNearestEnemryPos(pos);
                MissileObject lightingMissile = ResourceManager.instance.getMissile(GameDef.MissileType.MissileType_06, pos, vTarget);
                if (lightingMissile != null)
                {
                    m_arrMissileList.Add(lightingMissile);
                }

                pUnit.m_bHaveLightingAlien = false;
            }

            // Removal comes last so the unit's other flags are served on the same frame it leaves.
            if (pUnit.m_bRemove)
            {
                removeUnitOnStage(pUnit);
            }
        }
    }

    /// <summary>
    /// Hero action, picked by a coin flip: summon an arena unit with a tenth of the hero's HP, or
    /// strike near the hero and drain mana.
    /// </summary>
    public void setHeroFire(UnitObject obj)
    {
        int type = DataManager.cur.heroCur;

        if (GameManager.range(0, 1) == 0)
        {
            int lv = GameManager.range(0, 199);
            UnitObject pUnit = ResourceManager.instance.getUnitArea(lv);
            if (pUnit != null)
            {
                // The int overload of Random.Range is used here and excludes the maximum, so posX
                // is -2, -1, 0 or 1, while posY is a float between -2.3 and 0.1.
                float posX = UnityEngine.Random.Range(-2, 2);
                float posY = UnityEngine.Random.Range(-2.3f, 0.1f);
                pUnit.cachedTransform.position = new Vector3(posX, posY, 0f);
                m_arrUnitList.Add(pUnit);
                pUnit.m_limitX = GameDef.DEF_LIMIT_UNIT_X;

                double hp = LevelManager.instance.getHeroHP(type) * 0.1;
                pUnit.setHP(hp);

                makeEffect(GameDef.EffectType.EffectType_EnermyBossBabyShowEffect, pUnit.cachedTransform.position);
            }
        }
        else
        {
            Vector3 pos = obj.cachedTransform.position;
            float spreadX = 1.5f;
            float spreadY = 1.5f;
            // The strike point is within 1.5 on x of the hero and up to 1.5 below it.
            pos = pos + new Vector3(UnityEngine.Random.Range(-spreadX, spreadX), UnityEngine.Random.Range(-spreadY, 0f), 0f);
            // Heroes 01 to 08 each have their own strike effect; any other type shows nothing but
            // still drains mana.
            if (type == (int)GameDef.eBossHeroType.eBossHero_01)
            {
                makeEffect(GameDef.EffectType.EffectType_Hero01Damage, pos);
            }
            else if (type == (int)GameDef.eBossHeroType.eBossHero_02)
            {
                makeEffect(GameDef.EffectType.EffectType_Hero02Damage, pos);
            }
            else if (type == (int)GameDef.eBossHeroType.eBossHero_03)
            {
                makeEffect(GameDef.EffectType.EffectType_Hero03Damage, pos);
            }
            else if (type == (int)GameDef.eBossHeroType.eBossHero_04)
            {
                makeEffect(GameDef.EffectType.EffectType_Hero04Damage, pos);
            }
            else if (type == (int)GameDef.eBossHeroType.eBossHero_05)
            {
                makeEffect(GameDef.EffectType.EffectType_Hero05Damage, pos);
            }
            else if (type == (int)GameDef.eBossHeroType.eBossHero_06)
            {
                makeEffect(GameDef.EffectType.EffectType_Hero06Damage, pos);
            }
            else if (type == (int)GameDef.eBossHeroType.eBossHero_07)
            {
                makeEffect(GameDef.EffectType.EffectType_Hero07Damage, pos);
            }
            else if (type == (int)GameDef.eBossHeroType.eBossHero_08)
            {
                makeEffect(GameDef.EffectType.EffectType_Hero08Damage, pos);
            }

            setBossDamage();
        }
    }

    /// <summary>
    /// Bosses drain mana by default; a dragon boss instead summons a normal unit with a tenth of
    /// the dragon's HP on half of its actions.
    /// </summary>
    public void setBossFire(UnitObject obj)
    {
        Vector3 pos = obj.cachedTransform.position;

        UnitObject.SkillType type = UnitObject.SkillType.SkillType_getMana;

        if (obj.m_bDragonBoss)
        {
            if (GameManager.range(0, 1) == 0)
            {
                type = UnitObject.SkillType.SkillType_makeEnemry;
            }
        }

        if (type == UnitObject.SkillType.SkillType_makeEnemry)
        {
            int lv = GameManager.range(0, 199);
            UnitObject pUnit = ResourceManager.instance.getUnitNormal(lv);
            if (pUnit != null)
            {
                m_arrUnitList.Add(pUnit);
                pUnit.m_limitX = GameDef.DEF_LIMIT_UNIT_X;

                double hp = LevelManager.instance.getDragonHP(DataManager.cur.bossCur) * 0.1;
                pUnit.setHP(hp);

                makeEffect(GameDef.EffectType.EffectType_EnermyBossBabyShowEffect, pUnit.cachedTransform.position);
            }
        }
        else
        {
            // The volley starts 1.8 to the side the boss faces and 0.9 above it.
            float offsetX = 1.8f;
            float offsetY = 0.9f;
            if (obj.m_dir.x < 0f)
                offsetX = -1f * offsetX;

            Vector3 posStart = new Vector3(pos.x + offsetX, pos.y + offsetY, 0f);

            makeBossMissileWait(posStart, CoinObject.CoinType.CoinType_coin);
        }
    }

    /// <summary>
    /// Ruby drop chance per kill: a roll from GameManager.range(0, 1000) at or under RUBY_GET_RATE
    /// spawns one ruby orb worth 1.
    /// </summary>
    public void checkGetRandomRuby(UnitObject obj)
    {
        int roll = GameManager.range(0, 1000);
        if (roll <= LevelManager.RUBY_GET_RATE)
        {
            CoinObject pCoin = makeCoin(obj.cachedTransform.position, m_posRubyPoint, GameDef.EffectType.EffectType_RubyBallMove, CoinObject.CoinType.CoinType_ruby);
            pCoin.m_data = 1;
        }
    }

    /// <summary>
    /// Coin per normal kill: the stage value, raised by the item bonus as a fraction, then by the
    /// dragon, magic book, title and devil stone bonuses as percentages, each compounding on the
    /// last. A base of 100 with item 0.1 gives 110, and a 20 dragon bonus then gives 132.
    /// </summary>
    public double getCoinByNorStageUnit()
    {
        double coin = LevelManager.instance.getCoinByStage(DataManager.cur.stageCur);
        coin += coin * LevelManager.instance.getItemAddGetGold();

        double dragonBonus = LevelManager.instance.getDragonItemAddGetGold();
        if (dragonBonus > 0)
        {
            coin += coin * dragonBonus / 100.0;
        }

        double magicBonus = LevelManager.instance.getMagicBookAddGold();
        double titleBonus = LevelManager.instance.getTitleAddGetGold();
        double devilBonus = LevelManager.instance.getDevilStoneAddGold();
        if (magicBonus > 0)
        {
            coin += coin * magicBonus / 100.0;
        }
        if (titleBonus > 0)
        {
            coin += coin * titleBonus / 100.0;
        }
        if (devilBonus > 0)
        {
            coin += coin * devilBonus / 100.0;
        }

        return coin;
    }

    /// <summary>
    /// Handles a unit leaving the stage after death: plays its death effect, spawns its rewards,
    /// counts the kill, removes it and grants experience.
    /// </summary>
    public void removeUnitOnStage(UnitObject obj)
    {
        Vector3 posEffect = obj.cachedTransform.position;

        UnitObject.SkillType type = obj.m_skill;

        posEffect += new Vector3(0, 0.3f, 0);
        makeEffect(GameDef.EffectType.EffectType_EnermyDie, posEffect);

        // Experience uses the stage of the current game type, while the coin orb above reads
        // stageCur inside getCoinByNorStageUnit.
        int stage = GameManager.instance.getStageByGameType();
        if (GameManager.gameType == GameDef.GameType.GameType_Normal)
        {
            CoinObject pCoin = makeCoin(obj.cachedTransform.position, m_posCoinPoint, GameDef.EffectType.EffectType_CoinBallMove, CoinObject.CoinType.CoinType_coin);
            pCoin.m_data = getCoinByNorStageUnit();

            checkGetRandomRuby(obj);
        }

        // Units whose skill is getMana count as enemy kills; all other skill types count as boss
        // kills.
        if (type == UnitObject.SkillType.SkillType_getMana)
            DataManager.cur.achievementKillEnermyCnt += 1;
        else
            DataManager.cur.achievementKillBossCnt += 1;

        // Non-getMana units always drop a mana orb, and in the Boss game type every unit does.
        if (type != UnitObject.SkillType.SkillType_getMana || GameManager.gameType == GameDef.GameType.GameType_Boss)
        {
            CoinObject pMana = makeCoin(obj.cachedTransform.position, m_posMPBarPoint, GameDef.EffectType.EffectType_ManaBallMove, CoinObject.CoinType.CoinType_mana);
            pMana.m_data = DataManager.cur.mpMax * LevelManager.instance.ENRMY_BOSS_KILL_MANA_RATE;
        }

        double maxHP = obj.m_maxHP;

        // The unit is removed after its orbs are spawned, because the orbs start from its
        // position.
        m_arrUnitList.Remove(obj);
        removeUnit(obj);

        // Experience is capped at 2.3 percent of expMax before bonuses and 3.2 percent after. With
        // expMax 10000 a base of 500 drops to 230, and if the bonuses lift it past 320 it is held
        // at 320.
        double exp = LevelManager.instance.getExpByStage(stage);
        if (exp > DataManager.cur.expMax * 0.023f) exp = DataManager.cur.expMax * 0.023f;
        exp += exp * LevelManager.instance.getItemAddExp();
        exp += exp * LevelManager.instance.getMagicBookAddExp() / 100.0;
        exp += exp * LevelManager.instance.getTitleAddExp() / 100.0;
        exp += exp * LevelManager.instance.getDevilStoneAddExp() / 100.0;
        if (exp > DataManager.cur.expMax * 0.032f) exp = DataManager.cur.expMax * 0.032f;
        DataManager.cur.expCur += exp;

        sceneGame.instance.refreshEXP();
    }

    /// <summary>
    /// Soul stones do not count in the Hero game type.
    /// </summary>
    public void setCheckSoulStone()
    {
        if (GameManager.gameType != GameDef.GameType.GameType_Hero)
            checksoulStone();
    }

    /// <summary>
    /// Adds one big hit if any soul stone level is above zero, then runs the check for the current
    /// soulHitType: 0 coin, 1 ruby, 2 level; other values do nothing.
    /// </summary>
    public void checksoulStone()
    {
        if (getIsOpenSoulStone())
        {
            DataManager.cur.bigHitCur += 1;
        }

        int type = DataManager.cur.soulHitType;
        if (type == 0)
        {
            checksoulStoneCoin();
        }
        else if (type == 1)
        {
            checksoulStoneRuby();
        }
        else if (type == 2)
        {
            checksoulStoneLvUp();
        }
    }

    /// <summary>
    /// True when the three soul levels add up to more than zero.
    /// </summary>
    public bool getIsOpenSoulStone()
    {
        float cnt = 0;
        for (int i = 0; i < 3; i++)
            cnt += DataManager.getSoulLv(i);

        if (cnt <= 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Level-up soul stone: once bigHitCur reaches the threshold built from the soul level-up
    /// percentages, it clears the counter, queues the big-hit effects, rolls the next soul type and
    /// saves.
    /// </summary>
    public bool checksoulStoneLvUp()
    {
        int hitsNeeded = LevelManager.SOUL_STONE_FIRE_MIN;
        float soulPercent = DataManager.cur.soul1LvUp + DataManager.cur.soul2LvUp + DataManager.cur.soul3LvUp;

        if (soulPercent > 0)
        {
            // The soul percentages shorten the number of hits needed, and the int cast truncates.
            // With MIN 100 and a total of 15%, hitsNeeded becomes 85. Adding SOUL_STONE_FIRE_START gives
            // the threshold that bigHitCur must reach.
            hitsNeeded = (int)(hitsNeeded - (hitsNeeded * soulPercent / 100));
        }

        hitsNeeded += LevelManager.SOUL_STONE_FIRE_START;

        if (DataManager.cur.bigHitCur < hitsNeeded)
            return false;

        // Queues the effects that Update plays one every 0.1 seconds.
        Singleton<UnitManager>.instance.m_bigHitEffectCnt = LevelManager.SOUL_STONE_FIRE_EFFECT_CNT;

        DataManager.cur.bigHitCur = 0;
        // The level goes up by one and the new level's score is posted.
        int lv = ++DataManager.cur.lv;

        // The next type is rolled before saving so the saved data carries it.
        mixNextBigHit();

        DataManager.saveData(true);
        GameManager.instance.updateScore("NewMaxLevel", lv);

        sceneManager.instance.showPopupNotice(I18NManager.Get("SOUL_STONE_EFFECT_LV"), null, 2f);

        sceneGame.instance.refreshLv();

        return true;
    }

    /// <summary>
    /// Coin soul stone, with the threshold worked out as in checksoulStoneLvUp from the soul gold
    /// percentages. On success it sets m_bGetSpecialCoin, which multiplies the coin reward in
    /// setMakeRewardGold; setCheckStageClear clears the flag just before this runs, so it covers
    /// only the current treasure.
    /// </summary>
    public bool checksoulStoneCoin()
    {
        int hitsNeeded = LevelManager.SOUL_STONE_FIRE_MIN;
        float soulPercent = DataManager.cur.soul1Gold + DataManager.cur.soul2Gold + DataManager.cur.soul3Gold;

        if (soulPercent > 0)
        {
            hitsNeeded = (int)(hitsNeeded - (hitsNeeded * soulPercent / 100));
        }

        hitsNeeded += LevelManager.SOUL_STONE_FIRE_START;

        if (DataManager.cur.bigHitCur < hitsNeeded)
            return false;

        Singleton<UnitManager>.instance.m_bigHitEffectCnt = LevelManager.SOUL_STONE_FIRE_EFFECT_CNT;

        DataManager.cur.bigHitCur = 0;

        m_bGetSpecialCoin = true;

        sceneManager.instance.showPopupNotice(I18NManager.Get("SOUL_STONE_EFFECT_COIN"), null, 2f);

        mixNextBigHit();

        DataManager.saveData(true);

        return true;
    }

    /// <summary>
    /// Ruby counterpart of checksoulStoneCoin, reading the soul ruby percentages and setting
    /// m_bGetSpecialRuby.
    /// </summary>
    public bool checksoulStoneRuby()
    {
        int hitsNeeded = LevelManager.SOUL_STONE_FIRE_MIN;
        float soulPercent = DataManager.cur.soul1Ruby + DataManager.cur.soul2Ruby + DataManager.cur.soul3Ruby;

        if (soulPercent > 0)
        {
            hitsNeeded = (int)(hitsNeeded - (hitsNeeded * soulPercent / 100));
        }

        hitsNeeded += LevelManager.SOUL_STONE_FIRE_START;

        if (DataManager.cur.bigHitCur < hitsNeeded)
            return false;

        Singleton<UnitManager>.instance.m_bigHitEffectCnt = LevelManager.SOUL_STONE_FIRE_EFFECT_CNT;

        DataManager.cur.bigHitCur = 0;

        m_bGetSpecialRuby = true;

        sceneManager.instance.showPopupNotice(I18NManager.Get("SOUL_STONE_EFFECT_RUBY"), null, 2f);

        mixNextBigHit();

        DataManager.saveData(true);

        return true;
    }

    /// <summary>
    /// Rolls the next soul type from GameManager.range(0, 1000): a roll of 600 or less gives coin
    /// (0), 601 to 900 ruby (1), higher values level (2).
    /// </summary>
    public void mixNextBigHit()
    {
        int type = GameManager.range(0, 1000);
        if (type <= 600)
        {
            DataManager.cur.soulHitType = 0;
        }
        else if (type > 600 && type <= 900)
        {
            DataManager.cur.soulHitType = 1;
        }
        else
        {
            DataManager.cur.soulHitType = 2;
        }
    }

    /// <summary>
    /// Places one big-hit effect at a random point within 2 on x and 3 on y of the origin; it calls
    /// ResourceManager directly, so reduceEffect does not hide it.
    /// </summary>
    public void setBigHitEffect()
    {
        float rangeX = 2f;
        float rangeY = 3f;
        float posX = UnityEngine.Random.Range(-rangeX, rangeX);
        float posY = UnityEngine.Random.Range(-rangeY, rangeY);
        Vector3 pos = new Vector3(posX, posY, 0f);

        ResourceManager.instance.getEffect(GameDef.EffectType.EffectType_GetBigHit, pos);
    }

    /// <summary>
    /// The stage clears once no unit is left and no reward orb is in flight; boss projectiles still
    /// flying do not hold it back.
    /// </summary>
    public void setCheckStageClear()
    {
        if (GameManager.isPause)
            return;

        if (m_arrUnitList.Count <= 0 && m_arrGetCoinList.Count <= 0)
        {
            int stage = 0;
            // The generic stage is replaced by the counter of the active game type when it is one
            // of the four listed.
            stage = GameManager.instance.getStageByGameType();
            if (GameManager.gameType == GameDef.GameType.GameType_Normal)
                stage = DataManager.cur.stageCur;
            else if (GameManager.gameType == GameDef.GameType.GameType_Arena)
                stage = DataManager.cur.arenaCur;
            else if (GameManager.gameType == GameDef.GameType.GameType_Boss)
                stage = DataManager.cur.bossCur;
            else if (GameManager.gameType == GameDef.GameType.GameType_Hero)
                stage = DataManager.cur.heroCur;
            
            if (m_bCheckGetTreasure)
            {
                // In the Normal type a treasure comes on boss stages, where stage is above 0 and
                // stage plus 1 is a multiple of ENRMY_BOSS_SHOW_CNT; with a count of 10 that is
                // stages 9, 19, 29. The Arena, Boss and Hero types always get one.
                if ((stage > 0 && (stage + 1) % LevelManager.instance.ENRMY_BOSS_SHOW_CNT == 0) ||
                    GameDef.DEF_TEST_TREASURE ||
                    GameManager.gameType == GameDef.GameType.GameType_Arena || 
                    GameManager.gameType == GameDef.GameType.GameType_Boss ||
                    GameManager.gameType == GameDef.GameType.GameType_Hero)
                {
                    // The pause stops this method on later frames. Update counts the reward popup
                    // down, setMakeRewardGold unpauses and spawns the orbs, and when they land the
                    // armed flag is already cleared, so the next pass advances the stage.
                    GameManager.isPause = true;

                    m_bGetSpecialCoin = false;
                    m_bGetSpecialRuby = false;
                    setCheckSoulStone();

                    m_bCheckGetTreasure = false;
                    // Players with passAd get a tripled treasure in Normal, and the ad counter for
                    // achievements rises.
                    if (DataManager.cur.passAd > 0 && GameManager.gameType == GameDef.GameType.GameType_Normal)
                    {
                        m_bGet3xTreasure = true;
                        DataManager.cur.achievementAdCnt += 1;
                    }
                    else
                    {
                        m_bGet3xTreasure = false;
                    }

                    // passAd shortens the wait before the treasure is collected automatically.
                    if (DataManager.cur.passAd <= 0)
                        m_timeRewardWait = GameDef.DEF_REWARD_WAIT_TIME;
                    else
                        m_timeRewardWait = GameDef.DEF_REWARD_WAIT_SHORT_TIME;

                    sceneGame.instance.refreshReward();
                    sceneGame.instance.setShowTreasure();

                    makeEffect(GameDef.EffectType.EffectType_TresureGet, new Vector3(0f, 0f, 0f));

                    return;
                }
            }

            // Normal play always advances. Arena and Boss advance only with auto-restart on and a
            // try left, spending one try; every other case fades out, records the clear, saves and
            // returns to the menu.
            GameManager.isPause = true;

            if (GameManager.gameType == GameDef.GameType.GameType_Normal)
            {
                setNextStage();
            }
            else if (GameManager.gameType == GameDef.GameType.GameType_Arena && DataManager.cur.arenaAutoRestart == 1 && DataManager.cur.tryCntArena > 0)
            {
                DataManager.cur.tryCntArena -= 1;

                setNextStage();
            }
            else if (GameManager.gameType == GameDef.GameType.GameType_Boss && DataManager.cur.arenaAutoRestart == 1 && DataManager.cur.tryCntBoss > 0)
            {
                DataManager.cur.tryCntBoss -= 1;

                setNextStage();
            }
            else
            {
                FadeManager.instance.setFadeIn(FadeManager.timeFade, () => {
                    GameManager.instance.setStageClear();
                    DataManager.saveData(true);

                    sceneManager.instance.gotoMenu();
                }, () => {
                    sceneMenu.instance.checkAchievementReceive();
                });
            }
        }
    }

    /// <summary>
    /// Closes the treasure: unpauses, adds the flat ruby bonuses, applies the triple and the soul
    /// stone multipliers, and sends one coin orb and one ruby orb from the origin. With
    /// m_rewardCoin 1000 and the triple on, the coin orb carries 3000 before
    /// SOUL_STONE_EFFECT_COIN_RATE.
    /// </summary>
    public void setMakeRewardGold()
    {
        GameManager.isPause = false;

        Vector3 posWin = new Vector3(0f, 0f, 0f);
        int stage = 0;
        if (GameManager.gameType == GameDef.GameType.GameType_Normal)
            stage = DataManager.cur.stageCur;
        else if (GameManager.gameType == GameDef.GameType.GameType_Arena)
            stage = DataManager.cur.arenaCur;
        else if (GameManager.gameType == GameDef.GameType.GameType_Boss)
            stage = DataManager.cur.bossCur;
        else if (GameManager.gameType == GameDef.GameType.GameType_Hero)
            stage = DataManager.cur.heroCur;

        double coin = m_rewardCoin;
        double ruby = m_rewardRuby;

        double rubyBonus1 = LevelManager.instance.getItemAddGetRuby();
        double rubyBonus2 = LevelManager.instance.getDragonItemAddGetRuby();
        double rubyBonus3 = LevelManager.instance.getDevilShopAddRuby();
        double rubyBonus4 = LevelManager.instance.getDevilStoneAddRuby();
        double totalRuby = rubyBonus1 + rubyBonus2 + rubyBonus3 + rubyBonus4;
        // The ruby bonuses are added as flat amounts before any multiplier, so the triple also
        // triples them.
        ruby += totalRuby;

        if (GameManager.gameType == GameDef.GameType.GameType_Normal && m_bGet3xTreasure)
        {
            coin = coin * 3;
            ruby = ruby * 3;
        }

        if (Singleton<UnitManager>.instance.m_bGetSpecialCoin)
        {
            coin = coin * LevelManager.SOUL_STONE_EFFECT_COIN_RATE;
        }

        if (Singleton<UnitManager>.instance.m_bGetSpecialRuby)
        {
            ruby = ruby * LevelManager.SOUL_STONE_EFFECT_RUBY_RATE;
        }

        CoinObject pCoin = makeCoin(posWin, m_posCoinPoint, GameDef.EffectType.EffectType_CoinBallMove, CoinObject.CoinType.CoinType_coin);
        CoinObject pRuby = makeCoin(posWin, m_posRubyPoint, GameDef.EffectType.EffectType_RubyBallMove, CoinObject.CoinType.CoinType_ruby);
        pCoin.m_data = coin;
        pRuby.m_data = ruby;
    }

    public void setNextStage()
    {
        GameManager.instance.setNextStage();
    }

    /// <summary>
    /// Levels up at most once per call: leftover experience is dropped, the next threshold and mana
    /// total come from LevelManager, and mana is refilled to the new maximum.
    /// </summary>
    public void setCheckLvUp()
    {
        if (DataManager.cur.expCur >= DataManager.cur.expMax)
        {
            sceneManager.instance.showPopupNotice(I18NManager.GetLocalI18N("LEVEL_UP"), null, 0.7f);

            int lv = DataManager.cur.lv;

            lv++;

            DataManager.cur.lv = lv;
            DataManager.cur.expCur = 0;
            DataManager.cur.expMax = LevelManager.instance.getNextExp(lv);
            DataManager.cur.mpMax = LevelManager.instance.getManaTotal();
            DataManager.cur.mpCur = DataManager.cur.mpMax;

            sceneGame.instance.refreshEXP();
            sceneGame.instance.refreshMP();
            sceneGame.instance.refreshLv();
            GameManager.instance.updateScore("NewMaxLevel", lv);
        }
    }

    /// <summary>
    /// Hides every book icon, then shows the one for the current book type only when the player
    /// level and the book level are above zero; runCheckMagicBook tests that icon's activeSelf, so
    /// a hidden icon stops the attacks.
    /// </summary>
    public void refreshMagicBook()
    {
        int type = DataManager.cur.magicBookType;
        int bookLv = DataManager.instance.getMagicBookLv(type);

        int size = sceneGame.instance.objIconMagicBookList.Length;
        for (int i = 0; i < size; i++)
        {
            sceneGame.instance.objIconMagicBookList[i].SetActive(false);
        }

        if (DataManager.cur.lv > 0)
        {
            if (bookLv > 0)
            {
                // The book type is used directly as an index into objIconMagicBookList.
                sceneGame.instance.objIconMagicBook = sceneGame.instance.objIconMagicBookList[type];
                sceneGame.instance.objIconMagicBook.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sets up a stage: resets the arena and boss icons, precomputes the treasure, resets per-stage
    /// counters, arms the treasure check and spawns units for the current game type.
    /// </summary>
    public void makeUnit()
    {
        sceneGame.instance.objIconArena.SetActive(false);
        sceneGame.instance.objIconBoss.SetActive(false);

        sceneGame.instance.m_bCheckArena = true;
        sceneGame.instance.m_bCheckBoss = true;

        int stage = DataManager.cur.stageCur;
        // The treasure coin follows the same bonus chain as getCoinByNorStageUnit, but starts from
        // getCoinByTreasure at the game type's stage.
        m_rewardCoin = LevelManager.instance.getCoinByTreasure(GameManager.instance.getStageByGameType());

        double itemBonus = LevelManager.instance.getItemAddGetGold();
        m_rewardCoin += m_rewardCoin * itemBonus;
        double dragonBonus = LevelManager.instance.getDragonItemAddGetGold();
        if (dragonBonus > 0)
        {
            m_rewardCoin += m_rewardCoin * dragonBonus / 100.0;
        }
        double magicBonus = LevelManager.instance.getMagicBookAddGold();
        double titleBonus = LevelManager.instance.getTitleAddGetGold();
        double devilBonus = LevelManager.instance.getDevilStoneAddGold();
        if (magicBonus > 0)
        {
            m_rewardCoin += m_rewardCoin * magicBonus / 100.0;
        }
        if (titleBonus > 0)
        {
            m_rewardCoin += m_rewardCoin * titleBonus / 100.0;
        }
        if (devilBonus > 0)
        {
            m_rewardCoin += m_rewardCoin * devilBonus / 100.0;
        }
        // The treasure ruby is looked up from the game type together with stageCur.
        m_rewardRuby = LevelManager.instance.getRubyByTreasure(GameManager.gameType, stage);

        m_timeTeacherCur = 0f;

        m_retryFireCnt = 0;
        m_mpRefillCnt = 0;
        m_bPushingScreen = false;
        m_timeAutoRestart = 0f;

        m_bCheckGetTreasure = true;

        if (GameManager.gameType == GameDef.GameType.GameType_Normal)
        {
            makeUnitNormal();
        }
        else if (GameManager.gameType == GameDef.GameType.GameType_Arena)
        {
            makeUnitArena();
        }
        else if (GameManager.gameType == GameDef.GameType.GameType_Boss)
        {
            makeUnitBoss();
        }
        else if (GameManager.gameType == GameDef.GameType.GameType_Hero)
        {
            makeUnitHero();
        }

        // Above the teacher level the teacher staff is hidden, matching the level check in
        // runCheckTeacher.
        if (DataManager.cur.lv >= GameDef.DEF_TEACHER_HEP_LV)
            sceneGame.instance.objStaffTeacher.SetActive(false);

        refreshMagicBook();
    }

    /// <summary>
    /// Spawns getUnitCnt normal units; a null from the pool is skipped, so fewer units may appear.
    /// Boss stages add a boss with its HP raised by ENRMY_BOSS_HP_RATE and the wider boss x limit.
    /// </summary>
    public void makeUnitNormal()
    {
        int stage = DataManager.cur.stageCur;
        int cnt = LevelManager.instance.getUnitCnt(stage);
        for (int i = 0; i < cnt; i++)
        {
            UnitObject pUnit = ResourceManager.instance.getUnitNormal(stage);
            if (pUnit != null)
            {
                m_arrUnitList.Add(pUnit);
                pUnit.m_limitX = GameDef.DEF_LIMIT_UNIT_X;
            }
        }

        // Same boss-stage rule as the treasure check in setCheckStageClear, so a Normal treasure
        // comes exactly on stages that spawn a boss, unless a GameDef test flag forces it.
        if ((stage > 0 && (stage + 1) % LevelManager.instance.ENRMY_BOSS_SHOW_CNT == 0) ||
            GameDef.DEF_TEST_NORMAL_BOSS)
        {
            UnitObject pUnit = ResourceManager.instance.getNormalBoss(stage);
            if (pUnit != null)
            {
                pUnit.setHP(pUnit.m_maxHP * LevelManager.ENRMY_BOSS_HP_RATE);
                m_arrUnitList.Add(pUnit);
                pUnit.m_limitX = GameDef.DEF_LIMIT_BOSS_X;
            }
        }
    }

    /// <summary>
    /// Arena stages spawn getUnitCnt units with the normal x limit and no boss.
    /// </summary>
    public void makeUnitArena()
    {
        int stage = DataManager.cur.arenaCur;
        int cnt = LevelManager.instance.getUnitCnt(stage);
        for (int i = 0; i < cnt; i++)
        {
            UnitObject pUnit = ResourceManager.instance.getUnitArea(stage);
            if (pUnit != null)
            {
                m_arrUnitList.Add(pUnit);
                pUnit.m_limitX = GameDef.DEF_LIMIT_UNIT_X;
            }
        }
    }

    /// <summary>
    /// Boss and Hero stages spawn a single unit with the boss x limit.
    /// </summary>
    public void makeUnitBoss()
    {
        int stage = DataManager.cur.bossCur;
        UnitObject pUnit = ResourceManager.instance.getUnitBoss(stage);
        if (pUnit != null)
        {
            m_arrUnitList.Add(pUnit);
            pUnit.m_limitX = GameDef.DEF_LIMIT_BOSS_X;
        }
    }

    public void makeUnitHero()
    {
        int stage = DataManager.cur.heroCur;
        UnitObject pUnit = ResourceManager.instance.getUnitHero(stage);
        if (pUnit != null)
        {
            m_arrUnitList.Add(pUnit);
            pUnit.m_limitX = GameDef.DEF_LIMIT_BOSS_X;
        }
    }
    /// <summary>
    /// Plays the fire animation of the staff above m_firePoint, if one is found.
    /// </summary>
    public void setFireMotion()
    {
        staff pStaff = m_firePoint.GetComponentInParent<staff>();
        if (pStaff != null)
            pStaff.SetFire();
    }

    public void setFireTeacherMotion()
    {
        staff pStaff = m_fireTeacherPoint.GetComponentInParent<staff>();
        if (pStaff != null)
            pStaff.SetFire();
    }

    /// <summary>
    /// True when current mana covers the cost of the current skill.
    /// </summary>
    public bool getIsFireMissile()
    {
        int skillIndex = DataManager.cur.skillOpenCur;
        double mpLimit = LevelManager.instance.getMPBySkill(skillIndex);
        if (DataManager.cur.mpCur < mpLimit)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Fires the current skill at a target. Skills map to missile types 02 to 10, and any other
    /// skill index fires MissileType_01.
    /// </summary>
    public void makeMissileBySkill(Vector2 posTarget)
    {
        int skillIndex = DataManager.cur.skillOpenCur;

        GameDef.MissileType type = GameDef.MissileType.MissileType_01;
        if (skillIndex == (int)(GameDef.eSkillType.Skill_Icistal)) type = GameDef.MissileType.MissileType_02;
        else if (skillIndex == (int)(GameDef.eSkillType.Skill_Steel)) type = GameDef.MissileType.MissileType_03;
        else if (skillIndex == (int)(GameDef.eSkillType.Skill_Fire)) type = GameDef.MissileType.MissileType_04;
        else if (skillIndex == (int)(GameDef.eSkillType.Skill_BigFire)) type = GameDef.MissileType.MissileType_05;
        else if (skillIndex == (int)(GameDef.eSkillType.Skill_Thunderbolt)) type = GameDef.MissileType.MissileType_06;
        else if (skillIndex == (int)(GameDef.eSkillType.Skill_Meteor)) type = GameDef.MissileType.MissileType_07;
        else if (skillIndex == (int)(GameDef.eSkillType.Skill_IceField)) type = GameDef.MissileType.MissileType_08;
        else if (skillIndex == (int)(GameDef.eSkillType.Skill_Tsunami)) type = GameDef.MissileType.MissileType_09;
        else if (skillIndex == (int)(GameDef.eSkillType.Skill_MeteorShower)) type = GameDef.MissileType.MissileType_10;

        double mpLimit = LevelManager.instance.getMPBySkill(skillIndex);

        // Without enough mana, manual play shows up to three warnings and opens the retry on the
        // fourth attempt; auto play opens it only when no missile or orb is in flight, since a
        // flying mana orb could still refill mana.
        if (getIsFireMissile() == false)
        {
            if (DataManager.cur.auto == 0)
            {
                if (m_retryFireCnt < 3)
                {
                    m_retryFireCnt++;

                    sceneManager.instance.showPopupNotice(I18NManager.GetLocalI18N("NOT_ENOUGHT_MANA"), null, 0.7f);
                }
                else
                    sceneGame.instance.onClickRetry();
            }
            else
            {
                if (m_arrMissileList.Count <= 0 && m_arrGetCoinList.Count <= 0 )
                    sceneGame.instance.onClickRetry();
            }

            return;
        }

        m_retryFireCnt = 0;

        if (type == GameDef.MissileType.MissileType_04 || type == GameDef.MissileType.MissileType_09)
        {
            CarmeraShake.instance.setShake(GameManager.randVector(), 4, 0.08f);
        }

        // Mana is paid only after the shot is accepted, and the refused-attempt counter was
        // cleared just before.
        DataManager.cur.mpCur -= mpLimit;

        setFireMotion();

        sceneGame.instance.refreshMP();

        makeMissile(posTarget, type);

        DataManager.cur.achievementFireCnt += 1;
    }

    /// <summary>
    /// Plays the sound named after the missile type, then either strikes at once for 04 and 09 or
    /// spawns a flying missile.
    /// </summary>
    public void makeMissile(Vector2 posTarget, GameDef.MissileType type)
    {
        SoundManager.playSFX(type.ToString());

        if (type == GameDef.MissileType.MissileType_04 || type == GameDef.MissileType.MissileType_09)
        {
            double damage = LevelManager.instance.getMissileDamage(type);
            makeDamagedEffect(type, posTarget, damage);

            return;
        }

        Vector3 p = m_firePoint.GetComponent<Transform>().position;
        // MissileType_07 and 10 start at the target instead of the fire point.
        if (type == GameDef.MissileType.MissileType_07 || type == GameDef.MissileType.MissileType_10)
            p = posTarget;

        MissileObject pMissile = ResourceManager.instance.getMissile(type, p, posTarget);
        if (pMissile != null)
        {
            m_arrMissileList.Add(pMissile);
        }
    }

    /// <summary>
    /// Spawns a reward orb flying to posTarget and tracks it until runCheckCoinObject sees it
    /// arrive. In the test simulator it starts at the target and arrives on the next check. A null
    /// from the pool is returned unchanged.
    /// </summary>
    public CoinObject makeCoin(Vector2 posStart, Vector2 posTarget, GameDef.EffectType coinType, CoinObject.CoinType type)
    {
        if (GameDef.DEF_TEST_SIMULATOR)
            posStart = posTarget;

        CoinObject pCoinObj = ResourceManager.instance.getCoinEffect(coinType, posStart);
        if (pCoinObj != null)
        {
            pCoinObj.m_type = type;
            pCoinObj.moveTo(posTarget, GameDef.DEF_COIN_SPEED_START, false, GameDef.DEF_COIN_SPEED_ADD);
            m_arrGetCoinList.Add(pCoinObj);
        }

        return pCoinObj;
    }

    /// <summary>
    /// Spawns a volley of three boss projectiles from one point, aimed at x = -1.7, 0 and 1.7 on
    /// the MP bar line, with waits of DEF_BOSS_MISSILE_TIME_WAIT plus
    /// DEF_BOSS_MISSILE_TIME_WAIT_NEXT times the volley index so they launch one after another.
    /// </summary>
    public void makeBossMissileWait(Vector2 posStart, CoinObject.CoinType type)
    {
        for (int i = 0; i < 3; i++)
        {
            CoinObject pCoinObj = ResourceManager.instance.getCoinEffect(GameDef.EffectType.EffectType_EnermyBossFire, posStart);
            if (pCoinObj != null)
            {
                float restX = 1.7f;
                float startX = restX * -1 ;
                
                float nextX = startX + (restX * i);

                pCoinObj.m_type = type;
                pCoinObj.m_bWait = true;
                pCoinObj.m_timeWaitCur = 0f;
                pCoinObj.m_timeWaitMax = GameDef.DEF_BOSS_MISSILE_TIME_WAIT + (GameDef.DEF_BOSS_MISSILE_TIME_WAIT_NEXT * i);
                pCoinObj.m_posTarget = new Vector3(nextX, m_posMPBarPoint.y, 0);
                m_arrBossMissile.Add(pCoinObj);
            }
        }
    }

    /// <summary>
    /// With reduceEffect set to 1 every effect except EffectType_Damage_02 is skipped and null is
    /// returned.
    /// </summary>
    public EffectBase makeEffect(GameDef.EffectType type, Vector2 pos)
    {
        if (DataManager.cur.reduceEffect == 1 && type != GameDef.EffectType.EffectType_Damage_02)
            return null;

        return ResourceManager.instance.getEffect(type, pos);
    }

	/// <summary>
	/// Empties all four lists, releasing each object first; walking backwards keeps Remove from
	/// skipping entries.
	/// </summary>
	public void removeAll()
    {
		for( int i = m_arrMissileList.Count - 1; i >= 0; i-- )
        {
            MissileObject pMissile = m_arrMissileList[i];
            removeMissile(pMissile);
            m_arrMissileList.Remove(pMissile);
        }

		for( int i = m_arrUnitList.Count - 1; i >= 0; i-- )
        {
            UnitObject pUnit = m_arrUnitList[i];
            removeUnit(pUnit);
            m_arrUnitList.Remove(pUnit);
        }

        for (int i = m_arrBossMissile.Count - 1; i >= 0; i--)
        {
            CoinObject pCoinObj = m_arrBossMissile[i];
            removeCoinObj(pCoinObj);
            m_arrBossMissile.Remove(pCoinObj);
        }

        for (int i = m_arrGetCoinList.Count - 1; i >= 0; i--)
        {
            CoinObject pCoinObj = m_arrGetCoinList[i];
            removeCoinObj(pCoinObj);
            m_arrGetCoinList.Remove(pCoinObj);
        }
    }

    public void removeMissile(MissileObject obj)
    {
        // Basic missiles go back to the pool at full size and with their impact effect (the tails
        // shrink and flag theirs), while other types and their attached effects are destroyed.
        if (obj.m_type == GameDef.MissileType.MissileType_01) {
            obj.cachedTransform.localScale = new Vector3(1f, 1f, 1f);
            obj.m_bNoDamageEffet = false;
            ObjectPool.Recycle(obj);
        }
        else {
            removeMissileEffect(obj);
            GameObject.Destroy(obj.cachedGameObject);
        }
    }

    /// <summary>
    /// Orbs and boss projectiles are destroyed rather than pooled.
    /// </summary>
    public void removeCoinObj(CoinObject obj)
    {
        GameObject.Destroy(obj.cachedGameObject);
    }

    /// <summary>
    /// Destroys the unit's effect, HP bar, damage effect and the unit itself.
    /// </summary>
    public void removeUnit(UnitObject obj)
    {
        removeUnitEffect(obj);

        GameObject.Destroy(obj.m_pObjHpBar.cachedGameObject);
        GameObject.Destroy(obj.m_pObjDamageEffect.cachedGameObject);
        GameObject.Destroy(obj.cachedGameObject);
    }

    /// <summary>
    /// Clearing the reference after destroying makes a second call on the same missile do nothing.
    /// </summary>
    public void removeMissileEffect(MissileObject obj)
    {
        if (obj.m_objEffect != null)
        {
            GameObject.Destroy(obj.m_objEffect.cachedGameObject);
            obj.m_objEffect = null;
        }
    }

    /// <summary>
    /// Same clearing as removeMissileEffect; runCheckEnermy and removeUnit may both call it on one
    /// unit.
    /// </summary>
    public void removeUnitEffect(UnitObject obj)
    {
        if (obj.m_objEffect != null)
        {
            GameObject.Destroy(obj.m_objEffect.cachedGameObject);
            obj.m_objEffect = null;
        }
    }

    /// <summary>
    /// Start-of-game effect below the screen centre; it goes straight to ResourceManager, so
    /// reduceEffect does not hide it.
    /// </summary>
    public void setStartEffect()
    {
        Vector3 pos = new Vector3(0, -2.5f, 0f);
        ResourceManager.instance.getEffect(GameDef.EffectType.EffectType_GameStart, pos);
    }
}
