/*
 * Builds game objects on request: enemy, boss, arena and hero units, missiles, effects, coin
 * effects and sprites. Each is loaded from Resources by a path assembled from a stage number, type
 * or grade. Every unit factory goes through initUnit, which instantiates the prefab, attaches an
 * HP bar and damage text on named canvases and sets a default HP. The caller then overrides skill,
 * scale, position or HP. Start creates object pools for a few frequent effects and the
 * MissileType_01 missile. getEffect and getMissile spawn those by enum name instead of
 * instantiating them.
 */
using UnityEngine;
using static BackendManager;
public class ResourceManager : Singleton<ResourceManager>
{
    //그룹에 따른 몬스터 종류 개수
    public enum UnitGroupType
    {
        UnitGroupType_Unit_01 = 4,
        UnitGroupType_Unit_02 = 4,
        UnitGroupType_Unit_03 = 4,
        UnitGroupType_Unit_04 = 4,
        UnitGroupType_Boss_01 = 1,
        UnitGroupType_Boss_02 = 1,
        UnitGroupType_Boss_03 = 1,
        UnitGroupType_Boss_04 = 1,
        UnitGroupType_Max = 4
    }

    // Use this for initialization
    void Start()
    {
        createPool();
    }

	/// <summary>
	/// Loads a Boss prefab from the stage's group folder. The prefab index comes from
	/// GameManager.range(0, range) with range set to 0.
	/// </summary>
	public UnitObject getNormalBoss(int stage)
    {
        //보스몹 스킨 체인지
        int group = stage / GameDef.DEF_ENERMY_SKIN_CHANGE;
        // The stage is divided by DEF_ENERMY_SKIN_CHANGE and wrapped by 4 groups. If that constant
        // were 10, stage 25 would give group 2 and stage 45 group 0. A DEF_TEST_GRUOP of 0 or more
        // replaces the computed group.
        group = group % ((int)UnitGroupType.UnitGroupType_Max);

        if (GameDef.DEF_TEST_GRUOP >= 0)
        {
            group = GameDef.DEF_TEST_GRUOP;
        }

        GameObject prefab = null;
        string strGroup = "GROUP" + group;
        int range = 0;
        int changeRnd = GameManager.range(0, range);
        //Prefabs/UnitNormal/GROUP#/Boss#
        prefab = Resources.Load("Prefabs/UnitNormal/" + strGroup + "/Boss" + changeRnd) as GameObject;

        UnitObject unit = initUnit(prefab, stage);

        // initUnit resets m_skill to none, so the mana skill must be set after that call. The
        // fixed scale replaces the scale the prefab was instantiated with.
        unit.m_skill = UnitObject.SkillType.SkillType_getMana;

        float unitScale = 0.00532f;
        unit.cachedTransform.localScale = new Vector3(unitScale, unitScale, unitScale);
        unit.setWait();

		return unit;
    }
    /// <summary>
    /// Uses the same group rule as getNormalBoss, then picks one of the group's Unit prefabs
    /// through GameManager.range(0, 3). HP stays the stage value that initUnit set.
    /// </summary>
    public UnitObject getUnitNormal(int stage)
    {
        //보스몹 스킨 체인지
        int group = stage / GameDef.DEF_ENERMY_SKIN_CHANGE;
        group = group % ((int)UnitGroupType.UnitGroupType_Max);
        if (GameDef.DEF_TEST_GRUOP >= 0)
        {
            group = GameDef.DEF_TEST_GRUOP;
        }
        string strGroup = "GROUP" + group;
        int range = 3;
        int changeRnd = GameManager.range(0, range);
        //Prefabs/UnitNormal/GROUP#/Unit#
        GameObject prefab = Resources.Load("Prefabs/UnitNormal/" + strGroup + "/Unit" + changeRnd) as GameObject;

        UnitObject unit = initUnit(prefab, stage);
        unit.setWait();

		return unit;
    }
    /// <summary>
    /// Arena units ignore the group folders. A Unit prefab from UnitArena is used, and its HP is
    /// replaced by the arena HP for the stage.
    /// </summary>
    public 	UnitObject getUnitArea(int stage)
    {
        int range = 3;
        int rnd = GameManager.range(0, range);
        GameObject prefab = Resources.Load("Prefabs/UnitArena/Unit" + rnd) as GameObject;

        UnitObject unit = initUnit(prefab, stage);
        double hp = Singleton<LevelManager>.instance.getArenaHP(stage);
        unit.setHP(hp);
        unit.setWait();

		Skin skin = unit.GetComponent<Skin>();
		// Prefabs without a Skin component keep their look. Otherwise the default skin is restored
		// before a skin index from GameManager.range(1, 5) is applied.
		if (skin != null)
		{
			skin.SetDefaultSkin();
			skin.ChangeSkin(GameManager.range(1, 5));
		}
        return unit;

    }
    public UnitObject getUnitBoss(int stage)
    {
        // Boss prefabs cycle by stage. If DEF_BOSS_SIZE were 4, stage 6 would load Boss2.
        int bossIdx = stage % GameDef.DEF_BOSS_SIZE;
        GameObject prefab = Resources.Load("Prefabs/UnitBoss/Boss" + bossIdx) as GameObject;

        UnitObject unit = initUnit(prefab,stage);
        unit.m_skill = UnitObject.SkillType.SkillType_getMana;

        float unitScale = 0.0064600003f;
        unit.cachedTransform.localScale = new Vector3(unitScale, unitScale, unitScale);

        // Dragon HP replaces the enemy HP set by initUnit, and m_bDragonBoss sets this unit apart
        // from the ones getNormalBoss makes.
        double hp = Singleton<LevelManager>.instance.getDragonHP(stage);
        unit.setHP(hp);
        unit.m_bDragonBoss = true;
		unit.setWait();
        return unit;
    }
	/// <summary>
	/// Here stage is a hero number. It selects Hero{stage}, the hero HP and, by comparison with
	/// HomeHeroType values, a name code. A number matching none of the listed heroes gets no name
	/// from this method.
	/// </summary>
	public UnitObject getUnitHero(int stage)
	{
		//Hero 삭제 처리를 위해 수정
		GameObject prefab = Resources.Load("Prefabs/UnitHero/Hero" + stage) as GameObject;

		UnitObject unit = initUnit(prefab, stage);
        unit.m_skill = UnitObject.SkillType.SkillType_getMana;

		// Heroes sit at the origin instead of the random spot initUnit chose.
		unit.cachedTransform.position = new Vector3(0f, 0f, 0);
        double hp = Singleton<LevelManager>.instance.getHeroHP(stage);
        unit.setHP(hp);

		if(stage == (int)HomeHeroType.MinSol)
        {
            unit.setHeroName("0195");
        }
        else if(stage == (int)HomeHeroType.Mihu)
        {
            unit.setHeroName("0206");
        }
        else if (stage == (int)HomeHeroType.SaByeol)
        {
            unit.setHeroName("0188");
        }
        else if (stage == (int)HomeHeroType.Chamoo)
        {
            unit.setHeroName("0182");
        }
        else if ( stage == (int)HomeHeroType.SaEong)
        {
            unit.setHeroName("0179");
        }
        else if (stage == (int)HomeHeroType.Iyo)
        {
            unit.setHeroName("0173");
        }
        else if (stage == (int)HomeHeroType.Boxa)
        {
            unit.setHeroName("0203");
        }
        else if (stage == (int)HomeHeroType.Bambi)
        {
            unit.setHeroName("0197");
        }
        // Hero animations loop, while the other factories keep the prefab's wrap mode.
        unit.cachedAnimation.wrapMode = WrapMode.Loop;
        unit.setWait();
		return unit;
	}
    /// <summary>
    /// Uses the same stage-to-group rule as the units but wraps by BackgroundType_MAX. The test
    /// group overrides it here too.
    /// </summary>
    public Sprite getBackgroundNormal(int stage)
    {
        int group = stage / GameDef.DEF_ENERMY_SKIN_CHANGE;
        group = group % ((int)GameDef.BackgroundType.BackgroundType_MAX);

        if (GameDef.DEF_TEST_GRUOP >= 0)
        {
            group = GameDef.DEF_TEST_GRUOP;
        }

        return Resources.Load("Background/Normal/background" + group ,typeof(Sprite)) as Sprite;
    }
    public Sprite getBackgroundArena(int stage)
    {
		// The arena always shows background0, whatever the stage.
		int group = 0;
        return Resources.Load("Background/Arena/background" + group, typeof(Sprite)) as Sprite;
    }

    public Sprite getBackgroundBoss(int stage)
    {
        // Boss stages wrap by BackgroundType_MAX_BOSS but still load from the Normal folder, so a
        // remainder of 1 gives Normal/background1.
        int group = stage % (int)GameDef.BackgroundType.BackgroundType_MAX_BOSS;
        return Resources.Load("Background/Normal/background" + group, typeof(Sprite)) as Sprite;
    }

    public Sprite getStaff(int lv)
    {
        return Resources.Load("Staff/staff_" + lv, typeof(Sprite)) as Sprite;
    }
    /// <summary>
    /// A type of 0 or below means an empty slot and yields the shared Stone/add sprite. getMana and
    /// getSoul follow the same rule with their own type lookups.
    /// </summary>
    public Sprite getStone(int i)
    {
        int type = DataManager.getStoneType(i);
        if (type <= 0)
            return Resources.Load("Stone/add", typeof(Sprite)) as Sprite;

        return Resources.Load("Stone/stone" + type, typeof(Sprite)) as Sprite;
    }
    public Sprite getMana(int i)
    {
        int type = DataManager.getManaType(i);
        if (type <= 0)
            return Resources.Load("Stone/add", typeof(Sprite)) as Sprite;

        return Resources.Load("Stone/stone" + type, typeof(Sprite)) as Sprite;
    }

    public Sprite getSoul(int i)
    {
        int type = DataManager.getSoulType(i);
        if (type <= 0)
            return Resources.Load("Stone/add", typeof(Sprite)) as Sprite;

        return Resources.Load("Stone/stone" + type, typeof(Sprite)) as Sprite;
    }
    public Sprite getDevilStone(int i)
    {
        int type = DataManager.getDevilType(i);
        int grade = DataManager.getDevilGrade(i);
        return getDevilStoneByType(type,grade);

    }
	/// <summary>
	/// The type is checked before the grade, so an empty slot shows Stone/add at any grade. Grades
	/// 1 to 9 each map to a folder, and grade 5 adds a c before the type. Any other grade returns
	/// null.
	/// </summary>
	public Sprite getDevilStoneByType(int type, int grade)
	{
		if (type <= 0)
			return Resources.Load("Stone/add", typeof(Sprite)) as Sprite;

		if (grade == 1)
		{
			return Resources.Load("DevilStone/Low/" + type, typeof(Sprite)) as Sprite;

		}
		else if (grade == 2)
		{
			return Resources.Load("DevilStone/Mid/" + type, typeof(Sprite)) as Sprite;
		}
		else if (grade == 3)
		{
			return Resources.Load("DevilStone/High/" + type, typeof(Sprite)) as Sprite;

		}
		else if (grade == 4)
		{
			return Resources.Load("DevilStone/Legend/" + type, typeof(Sprite)) as Sprite;

		}
		else if (grade == 5)
		{
			return Resources.Load("DevilStone/Collection/c" + type, typeof(Sprite)) as Sprite;
		}
		else if (grade == 6)
		{
			return Resources.Load("DevilStone/Rare/" + type, typeof(Sprite)) as Sprite;
		}
		else if (grade == 7)
		{
			return Resources.Load("DevilStone/RealRare/" + type, typeof(Sprite)) as Sprite;
		}
		else if (grade == 8)
		{
			return Resources.Load("DevilStone/OpenSkill1/" + type, typeof(Sprite)) as Sprite;
		}
        else if (grade == 9)
        {
            return Resources.Load("DevilStone/OpenSkill2/" + type, typeof(Sprite)) as Sprite;
        }
		return null;
	}
    /// <summary>
    /// Loads the HP bar and damage text prefabs on every call. A null prefab, or one without
    /// UnitObject, yields null, and the callers use the result right away.
    /// </summary>
    public UnitObject initUnit(GameObject prefabUnit, int stage)
    {
        UnitObject unit = null;

        GameObject objhpBarPrefab = Resources.Load("Prefabs/UI/@hpBar") as GameObject;
        GameObject objdamageTextPrefab = Resources.Load("Prefabs/UI/TextDamage") as GameObject;
        if (prefabUnit != null)
        {
            GameObject objUnit = Instantiate(prefabUnit);
            
            unit = objUnit.GetComponent<UnitObject>();

            if (unit != null)
            {
                // The int overload of Random.Range excludes its maximum, so X is one of -2, -1, 0
                // or 1. Y is any float from -1.5 to 2.5.
                float rangeX = Random.Range(-2, 2);
                float rangeY = Random.Range(-1.5f, 2.5f);
                unit.cachedTransform.position =new Vector3(rangeX, rangeY, 0);

                // Scene objects named CanvasHPBar and CanvasDamage must exist, because their
                // transforms are used as parents with no null check.
                GameObject canvasHealthBar = GameObject.Find("CanvasHPBar");
                GameObject objHpBar = Instantiate(objhpBarPrefab, canvasHealthBar.transform);
                HPBar hpBar = objHpBar.GetComponent<HPBar>();
                unit.m_pObjHpBar = hpBar;

                unit.m_skill = UnitObject.SkillType.SkillType_none;

                // The Normal game mode uses getEnermyNorHP and every other mode uses getEnermyHP.
                // getUnitArea, getUnitBoss and getUnitHero overwrite this value afterwards.
                double hp = 0;
                //아레나가 아닌 일반
                if (GameManager.gameType == GameDef.GameType.GameType_Normal)
                {
                    hp = LevelManager.instance.getEnermyNorHP(stage);
                }
                else
                {
                    hp = LevelManager.instance.getEnermyHP(stage);
                }
                
                unit.setHP(hp);

                GameObject canvasDamage = GameObject.Find("CanvasDamage");
                GameObject objDamageText = Instantiate(objdamageTextPrefab, canvasDamage.transform);
                DamageEffect damageEffect = objDamageText.GetComponent<DamageEffect>();
                UnityEngine.UI.Text damageText = objDamageText.GetComponent<UnityEngine.UI.Text>();
                unit.m_pObjDamageText = damageText;
                unit.m_pObjDamageEffect = damageEffect;
                // The damage text starts with alpha 0.
                unit.setDamageEffectAlpha(0); 
            }
        }

        return unit;
    }
    /// <summary>
    /// MissileType_01 is spawned at posStart from the pool made in createPool. Every other type
    /// instantiates Prefabs/Missile/{type} and returns null when that prefab is missing.
    /// </summary>
    public MissileObject getMissile(GameDef.MissileType type, Vector3 posStart, Vector3 posTarget)
    {
        MissileObject missile = null;
        GameObject missilePrefab = null;
        bool bHaveTailDamage = false;
        bool bHaveTailDamage2 = false;
        bool bPass = false;
        bool bTurnWall = false;
        bool bHaveLightingDamage = false;
        bool bHaveLifeTime = false;
        if (type != GameDef.MissileType.MissileType_01) //샘플 미사일이 아님
        {
            missilePrefab = Resources.Load("Prefabs/Missile/" + type) as GameObject; 
            if (missilePrefab != null)
            {
                GameObject objMissile = Instantiate(missilePrefab);
                missile = objMissile.GetComponent<MissileObject>();
            }
        }
        else
        { 
            missile = ObjectPool.Spawn<MissileObject>(type.ToString(), posStart);
        }
        // Types 03, 05, 06, 07, 08 and 10 pass through targets and also get wall turning and tail
        // damage below. Type 07 adds a second tail, 06 adds lightning damage, and 07 and 10 get a
        // limited lifetime.
        if (type == GameDef.MissileType.MissileType_03 ||type == GameDef.MissileType.MissileType_05 ||type == GameDef.MissileType.MissileType_06||type == GameDef.MissileType.MissileType_07||type == GameDef.MissileType.MissileType_08 ||type == GameDef.MissileType.MissileType_10)
            bPass = true;
        if (type == GameDef.MissileType.MissileType_03 || type == GameDef.MissileType.MissileType_05)
            bTurnWall = true;


        if (type == GameDef.MissileType.MissileType_03 || type == GameDef.MissileType.MissileType_05 || type == GameDef.MissileType.MissileType_06 || type == GameDef.MissileType.MissileType_07 || type == GameDef.MissileType.MissileType_08 || type == GameDef.MissileType.MissileType_10)
        {
            bTurnWall = true;
            bHaveTailDamage = true;
        }

        if (type == GameDef.MissileType.MissileType_07)
            bHaveTailDamage2 = true;
        if (type == GameDef.MissileType.MissileType_06)
            bHaveLightingDamage = true;
        if (type == GameDef.MissileType.MissileType_07 || type == GameDef.MissileType.MissileType_10)
            bHaveLifeTime = true;

        if (missile != null)
        {
            DebugManager.Log("====== make missile");
            missile.cachedTransform.position = posStart;

            missile.m_type = type;
            missile.m_damage = Singleton<LevelManager>.instance.getMissileDamage(type);
            
            missile.m_bHaveTailDamage = bHaveTailDamage;
            missile.m_bHaveTailDamage2 = bHaveTailDamage2;
            missile.m_bPass = bPass;
            missile.m_bTurnWall =bTurnWall;
            missile.m_bHaveLightingDamage = bHaveLightingDamage;
            missile.m_bHaveLifeTime =bHaveLifeTime;
            // Only type 03 gets the larger bounce limit.
            if(type == GameDef.MissileType.MissileType_03)
            {
                missile.m_bounceCnt = GameDef.DEF_MISSILE_BOUNCE_CNT_L_MAX;
            }
            else
            {
                missile.m_bounceCnt = GameDef.DEF_MISSILE_BOUNCE_CNT_MAX;
            }
            if (bHaveTailDamage)
                missile.m_timeTailDamage = Singleton<LevelManager>.instance.getMissileTailTime(type);
            if (type == GameDef.MissileType.MissileType_05)
                missile.m_bRotation = true;
            else
                missile.m_bRotation = false;

            // The second tail lasts twice the tail time, so a tail time of 0.5 gives 1.0.
            if (bHaveTailDamage2)
                missile.m_timeTailDamage2 = Singleton<LevelManager>.instance.getMissileTailTime(type) * 2;
            if (bHaveLifeTime)
                missile.m_timeLife = Singleton<LevelManager>.instance.getMissileLifeTime(type);

            // Type 07 carries an effect created at its start point through getEffect. All other
            // types set m_objEffect to null, which also clears any value left on a pooled missile.
            if (type == GameDef.MissileType.MissileType_07)
                missile.m_objEffect = Singleton<ResourceManager>.instance.getEffect(GameDef.EffectType.EffectType_Damage_06_01,posStart);   
            else
                missile.m_objEffect = null;

            float fSpeed = Singleton<LevelManager>.instance.getMissileSpeed(type);

            // moveTo and init run only after every field above has been set.
            missile.moveTo(posTarget, fSpeed, true, 0f);

            missile.init();
        }

        return missile;
    }
    /// <summary>
    /// Two types play a sound named after the type before any effect is created, so the sound plays
    /// even when no effect results.
    /// </summary>
    public EffectBase getEffect(GameDef.EffectType type, Vector3 pos)
    {
        if(type ==GameDef.EffectType.EffectType_Damage_04_02
            || type == GameDef.EffectType.EffectType_EnermyBossFireExplosion)
        {
            SoundManager.playSFX(type.ToString());
        }
        EffectBase effect = null;
		GameObject effectPrefab = null;
		// These four types come from the pools built in createPool. They return right after
		// spawning, without setting m_type or rotation.
		if (type == GameDef.EffectType.EffectType_Damage_Common
            || type == GameDef.EffectType.EffectType_EnermyDie
            || type == GameDef.EffectType.EffectType_CoinBallExplosion
            || type == GameDef.EffectType.EffectType_Hero08Damage)
		{
			effect = ObjectPool.Spawn<EffectBase>(type.ToString(), pos);
			
			if (effect.m_paticle != null)
			{
				effect.m_paticle.Play();
				DebugManager.Log("===== PATICLE PLAY");
			}
			else
			{
				DebugManager.Log("===== PATICLE ERR");
			}
			return effect;
		}
		else  //샘플 이펙트가 아님
        {
            effectPrefab = Resources.Load("Prefabs/Effect/" + type) as GameObject;
        }


        if (effectPrefab != null)
        {
            GameObject objEffect = Instantiate(effectPrefab);
            effect = objEffect.GetComponent<EffectBase>();
            if (effect != null)
            {
                effect.m_type = type;

                effect.cachedTransform.position = pos;
                // Damage_02 gets a random whole-degree X angle from 0 to 359, with Y fixed at -82.
                if (type.Equals(GameDef.EffectType.EffectType_Damage_02))
                {
					Quaternion rotation = Quaternion.identity;
					rotation.eulerAngles = new Vector3(Random.Range(0, 360), -82f, 0);
					effect.cachedTransform.rotation = rotation;
				}

                
            }
        }

        return effect;
    }

    /// <summary>
    /// Uses the same prefab folder as getEffect but returns the CoinObject component, or null when
    /// the prefab or the component is missing.
    /// </summary>
    public CoinObject getCoinEffect(GameDef.EffectType type, Vector3 pos)
    {
        CoinObject coin = null;
        GameObject effectPrefab = null;

        effectPrefab = Resources.Load("Prefabs/Effect/" + type) as GameObject;

        if (effectPrefab != null)
        {
            GameObject objEffect = Instantiate(effectPrefab);
            coin = objEffect.GetComponent<CoinObject>();
            if (coin != null)
            {
                coin.cachedTransform.position = pos;
            }
        }

        return coin;
    }

    /// <summary>
    /// Pool sizes are 4, 4, 10 and 2 for the effects and 10 for the basic missile. Each prefab file
    /// is named after its enum value, which is the same string that getEffect and getMissile pass
    /// to ObjectPool.Spawn.
    /// </summary>
    void createPool()
    {
        GameObject prefab = null;
		//몬스터 죽이기
		prefab = Resources.Load<GameObject>("Prefabs/Effect/EffectType_EnermyDie");
        ObjectPool.CreatePool<EffectBase>(prefab, 4, false);
		//코인 볼 이펙트
		prefab = Resources.Load<GameObject>("Prefabs/Effect/EffectType_CoinBallExplosion");
		ObjectPool.CreatePool<EffectBase>(prefab, 4, false);
		//1422번 적중 효과
		prefab = Resources.Load<GameObject>("Prefabs/Effect/EffectType_Damage_Common");
		ObjectPool.CreatePool<EffectBase>(prefab, 10, false);
		//1428번 사용 효과
		prefab = Resources.Load<GameObject>("Prefabs/Effect/EffectType_Hero08Damage");
		ObjectPool.CreatePool<EffectBase>(prefab, 2, false);

        prefab = Resources.Load<GameObject>("Prefabs/Missile/" + GameDef.MissileType.MissileType_01);
        ObjectPool.CreatePool<MissileObject>(prefab, 10, false);
    }
}
