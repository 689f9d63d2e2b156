/*
 * Drives one battlefield unit, either a wandering enemy or a hero, through a small state machine
 * held in m_unitState. Update clamps the unit to the field, flags it for removal once HP is gone,
 * and every 1.5–2.2 seconds asks setNextMotion for the next wait, walk or attack. Incoming hits go
 * through setDamage, which rolls a critical hit, shows a scaled and coloured damage number through
 * a DOTween sequence, pushes the unit back and either enters Damaged or calls setDie. Callback
 * methods move the unit out of Damaged, Attack and Die, and another object is expected to act on
 * m_bRemove and m_bHaveBossMissile.
 */
using UnityEngine;

using UnityEngine.UI;

using DG.Tweening;

public class UnitObject : MovingObj2D
{
    public enum State
    {
        Wait,
        Walk,
        Damaged,
        Die,
        Attack,

        /// <summary>
        /// Being last, Length has the value 5, the count of the states listed before it.
        /// </summary>
        Length
    }   //end State

    public enum SkillType
    {
        SkillType_none,
        SkillType_getMana,
        SkillType_makeEnemry,
    }   //end SkillType

    public HPBar m_pObjHpBar { get; set; }
    public Text m_pObjDamageText { get; set; }
    public DamageEffect m_pObjDamageEffect { get; set; }
    /// <summary>
    /// Units left at SkillType_none are pushed back and play a hurt animation when hit, and
    /// alternate between walking and waiting. Any other skill makes the unit attack in
    /// setNextMotion and uses the higher effect offset.
    /// </summary>
    public SkillType m_skill { get; set; }

    public double m_maxHP;
    public double m_curHP;
    public string m_strHeroName;
    public bool m_bRemove { get; set; }
    public float m_timeShowHP;
    public bool m_bHaveDamage { get; set; }
    public bool m_bHaveLightingAlien { get; set; }
    public bool m_bHaveBossMissile { get; set; }
    public bool m_bDragonBoss { get; set; }
    public bool m_bHero { get; set; }
    public Sequence seqDamage;

    public State m_unitState;

    public float m_timeActionCur;
    public float m_timeActionMax;

    public float m_limitX;

    public EffectBase m_objEffect;
    public double m_effectDamage;
    public double m_damageTimeMax;
    public double m_damageTimeCur;
    public double m_damageTimeTerm;

    /// <summary>
    /// Current HP as a fraction of maximum; setHP makes it 1. It is a double division, so an
    /// m_maxHP of 0 gives NaN or infinity, not an exception.
    /// </summary>
    public double hpRate
    {
        get
        {
            return m_curHP / m_maxHP;
        }
    }   //end hpRate

    void Awake()
    {
        m_pObjHpBar = null;
        m_pObjDamageText = null;
        m_pObjDamageEffect = null;
        m_timeShowHP = 0.0f;
    }	//end Awake

    // Use this for initialization
    void Start()
    {
        m_damageTimeCur = 0.0;
        m_timeActionCur = 0.0f;
        m_bRemove = false;
        m_bHaveDamage = false;
        m_bHaveLightingAlien = false;
        m_bHaveBossMissile = false;
        m_objEffect = null;

        setNextActionTime();

        m_unitState = State.Wait;

        // Awake clears these references, so the bar is hidden here only if it was assigned between
        // Awake and Start.
        if (m_pObjHpBar != null)
        {
            m_pObjHpBar.setOpacity(0.0f);
        }

        updateHPBar();

        if (m_bHero)
        {
            cachedAnimation.Play("Idle_" + m_strHeroName, PlayMode.StopAll);
        }
    }	//end Start

    // Update is called once per frame
    protected override void Update()
    {
        if (GameManager.isPause) return;

        if (m_unitState == State.Die) return;

        // Runs the movement update of the MovingObj2D base class before this class's own checks.
        base.Update();

        if (!m_bHero)
        {
            runCheckMove();
        }   //end if

        // A unit whose HP reached zero without going through setDie is still flagged for removal.
        if (isDead() && m_unitState != State.Die)
        {
            m_bRemove = true;
        }   //end if

        // While Damaged the action timer is frozen and no new motion is chosen; only a state
        // change, such as callBackDamageEnd calling setMove, resumes it.
        if (m_unitState == State.Damaged || isDead())
        {
            return;
        }   //end if

        // m_timeShowHP is set to 2 seconds on each hit, so the bar fades out two seconds after the
        // last hit.
        if (m_timeShowHP > 0.0f)
        {
            m_timeShowHP -= GameManager.deltaTime;
            if (m_timeShowHP <= 0.0f)
            {
                m_pObjHpBar.setOpacity(0.0f);
            }   //end if
        }   //end if

        m_timeActionCur += GameManager.deltaTime;

        // Once the random interval from setNextActionTime has passed, the next motion is chosen
        // and a new interval of 1.5–2.2 seconds is drawn.
        if (m_timeActionCur > m_timeActionMax)
        {
            setNextMotion();

            m_timeActionCur = 0.0f;

            // 다음 이동시간 구하기
            setNextActionTime();
        }   //end if

        updateHPBar();
        updateEffect();
    }	//end Update

    // 임시 체크
    public void runCheckMove()
    {
        // Keeps x within [-m_limitX, m_limitX]; a walking unit that hits the edge is turned back
        // inward, while units in other states are only clamped.
        Vector3 pos = cachedTransform.position;

        if( pos.x < -m_limitX )
        {
            cachedTransform.position = new Vector3( -m_limitX, pos.y, pos.z );
            if( m_unitState == State.Walk )
            {
                setMove( Direction.Right );
            }   //end if
        }
        else if (pos.x > m_limitX)
        {
            cachedTransform.position = new Vector3( m_limitX, pos.y, pos.z );
            if (m_unitState == State.Walk)
            {
                setMove( Direction.Left );
            }   //end if
        }   //end if
    }   //end fun runCheckMove

    public void setHP( double hp )
    {
        // Sets both values so the unit starts at full health.
        m_curHP = hp;
        m_maxHP = hp;
    }	//end setHP

    /// <summary>
    /// Only the alpha changes; the text colour set by setDamageEffect is kept. The default of 0
    /// hides the number.
    /// </summary>
    public void setDamageEffectAlpha( float a = 0.0f ) {
        Color color = m_pObjDamageText.color;
        color.a = a;
        m_pObjDamageText.color = color;
    }   //end fun setDamageEffectAlpha
    public void setDamageEffect( double damage, bool bCritical = false ) {
        // A damageEffect setting of zero or below turns off the floating numbers, while setDamage
        // still applies the damage.
        if (DataManager.cur.damageEffect <= 0 ) return;

        // The shown number takes off a random amount from GameManager.range between 0 and a tenth
        // of the damage, with a floor of 1. Only the display is changed; setDamage still subtracts
        // the full damage.
        double dSetDamage = damage - GameManager.range( 0, (int)(damage*0.1f) );
        if (dSetDamage < 1) {
            dSetDamage = 1;
        }   //end if

        string strText = string.Empty;

        Color color = m_pObjDamageText.color;

        // Divides by 1000 while the value is at least 1000, counting the steps. Example: 3,400,000
        // becomes 3,400 (count 1) and then 3.4 (count 2), so the text is "3b" and remain 2 gives
        // the green colour.
        int jinsuCount = 0;
        for(int index=0; index<104; ++index) {
            double rate = dSetDamage/1000f;
            if (rate >= 1.0f) {
                ++jinsuCount;
            } else {
                break;
            }   //end if
            dSetDamage = dSetDamage / 1000f;
        }   //end for

        // The colour cycles every nine steps of 1000, and a critical hit always shows red.
        int remain = jinsuCount%9;
        if (bCritical) {
            color.r = 1.0f;
            color.g = 0.0f;
            color.b = 0.0f;
        }   else if (remain == 0) {
            //Color(212, 0, 212)
            color.r = 0.83137256f;
            color.g = 0.0f;
            color.b = 0.83137256f;
        } else if (remain == 1) {
            //color(255, 255, 0);
            color.r = 1.0f;
            color.g = 1.0f;
            color.b = 0.0f;
        } else if (remain == 2) {
            //color(55, 155, 55)
            color.r = 0.21568628f;
            color.g = 0.60784316f;
            color.b = 0.21568628f;
        } else if (remain == 3) {
            //color(54, 125, 149)
            color.r = 0.21176471f;
            color.g = 0.49019608f;
            color.b = 0.58431375f;
        } else if (remain == 4) {
            //color(130, 94, 45)
            color.r = 0.50980395f;
            color.g = 0.36862746f;
            color.b = 0.1764706f;
        } else if (remain == 5) {
            //color(180, 51, 209)
            color.r = 0.7058824f;
            color.g = 0.2f;
            color.b = 0.81960785f;
        } else if (remain == 6) {
            //color(0, 162, 201)
            color.r = 0.0f;
            color.g = 0.63529414f;
            color.b = 0.7882353f;
        } else if (remain == 7) {
            //color(196, 183, 59)
            color.r = 0.76862746f;
            color.g = 0.7176471f;
            color.b = 0.23137255f;
        } else if (remain == 8) {
            //color(243, 97, 166)
            color.r = 0.9529412f;
            color.g = 0.38039216f;
            color.b = 0.6509804f;
        }   //end if
        strText = dSetDamage.ToString("##0");

        // Counts 1–26 add a single letter a–z, and counts from 27 add two letters, starting again
        // at "aa".
        switch(jinsuCount) {
        case 0: break;
        case 1: strText += "a"; break;
        case 2: strText += "b"; break;
        case 3: strText += "c"; break;
        case 4: strText += "d"; break;
        case 5: strText += "e"; break;
        case 6: strText += "f"; break;
        case 7: strText += "g"; break;
        case 8: strText += "h"; break;
        case 9: strText += "i"; break;
        case 10: strText += "j"; break;
        case 11: strText += "k"; break;
        case 12: strText += "l"; break;
        case 13: strText += "m"; break;
        case 14: strText += "n"; break;
        case 15: strText += "o"; break;
        case 16: strText += "p"; break;
        case 17: strText += "q"; break;
        case 18: strText += "r"; break;
        case 19: strText += "s"; break;
        case 20: strText += "t"; break;
        case 21: strText += "u"; break;
        case 22: strText += "v"; break;
        case 23: strText += "w"; break;
        case 24: strText += "x"; break;
        case 25: strText += "y"; break;
        case 26: strText += "z"; break;
        case 27: strText += "aa"; break;
        case 28: strText += "ab"; break;
        case 29: strText += "ac"; break;
        case 30: strText += "ad"; break;
        case 31: strText += "ae"; break;
        case 32: strText += "af"; break;
        case 33: strText += "ag"; break;
        case 34: strText += "ah"; break;
        case 35: strText += "ai"; break;
        case 36: strText += "aj"; break;
        case 37: strText += "ak"; break;
        case 38: strText += "al"; break;
        case 39: strText += "am"; break;
        case 40: strText += "an"; break;
        case 41: strText += "ao"; break;
        case 42: strText += "ap"; break;
        case 43: strText += "aq"; break;
        case 44: strText += "ar"; break;
        case 45: strText += "as"; break;
        case 46: strText += "at"; break;
        case 47: strText += "au"; break;
        case 48: strText += "av"; break;
        case 49: strText += "aw"; break;
        case 50: strText += "ax"; break;
        case 51: strText += "ay"; break;
        case 52: strText += "az"; break;
        case 53: strText += "ba"; break;
        case 54: strText += "bb"; break;
        case 55: strText += "bc"; break;
        case 56: strText += "bd"; break;
        case 57: strText += "be"; break;
        case 58: strText += "bf"; break;
        case 59: strText += "bg"; break;
        case 60: strText += "bh"; break;
        case 61: strText += "bi"; break;
        case 62: strText += "bj"; break;
        case 63: strText += "bk"; break;
        case 64: strText += "bl"; break;
        case 65: strText += "bm"; break;
        case 66: strText += "bn"; break;
        case 67: strText += "bo"; break;
        case 68: strText += "bp"; break;
        case 69: strText += "bq"; break;
        case 70: strText += "br"; break;
        case 71: strText += "bs"; break;
        case 72: strText += "bt"; break;
        case 73: strText += "bu"; break;
        case 74: strText += "bv"; break;
        case 75: strText += "bw"; break;
        case 76: strText += "bx"; break;
        case 77: strText += "by"; break;
        case 78: strText += "bz"; break;
        case 79: strText += "ca"; break;
        case 80: strText += "cb"; break;
        case 81: strText += "cc"; break;
        case 82: strText += "cd"; break;
        case 83: strText += "ce"; break;
        case 84: strText += "cf"; break;
        case 85: strText += "cg"; break;
        case 86: strText += "ch"; break;
        case 87: strText += "ci"; break;
        case 88: strText += "cj"; break;
        case 89: strText += "ck"; break;
        case 90: strText += "cl"; break;
        case 91: strText += "cm"; break;
        case 92: strText += "cn"; break;
        case 93: strText += "co"; break;
        case 94: strText += "cp"; break;
        case 95: strText += "cq"; break;
        case 96: strText += "cr"; break;
        case 97: strText += "cs"; break;
        case 98: strText += "ct"; break;
        case 99: strText += "cu"; break;
        case 100: strText += "cv"; break;
        case 101: strText += "cw"; break;
        case 102: strText += "cx"; break;
        case 103: strText += "cy"; break;
        case 104: strText += "cz"; break;
        default: strText += "da"; break;
        }   //end switch
        
        m_pObjDamageText.color = color;

        setDamageEffectAlpha( 1.0f );
        m_pObjDamageText.text = strText;

        // Kill(false) stops the running sequence without completing it, so its onComplete does not
        // run and the text is not hidden between back-to-back hits.
        if (seqDamage == null)
        {
            seqDamage = DOTween.Sequence();
        }
        else
        {
            seqDamage.Kill(false);
            seqDamage = DOTween.Sequence();
        }   //end if

        // Normal hit: scale to 1.32 in 0.1s, back to 1.0 in 0.15s, hold 0.5s and fade in 0.1s. A
        // critical hit scales to 1.8, settles at 1.24 and holds 0.8s.
        float end_scale = 1.32f;
        float small_scale = 1.0f;
        if (bCritical)
        {
            end_scale = 1.80f;
        }   //end bCritical

        float change_time = 0.1f;
        float end_change_time = 0.15f;
        float end_time = 0.5f;
        float fadeTimeMax = 0.1f;
        if (bCritical)
        {
            end_time = 0.8f;
            small_scale = 1.24f;
        }   //end if

        seqDamage.Append(m_pObjDamageText.transform.DOScale(new Vector3(end_scale, end_scale, 0.0f), change_time));
        seqDamage.Append(m_pObjDamageText.transform.DOScale(new Vector3(small_scale, small_scale, 0.0f), end_change_time));

        seqDamage.AppendInterval(end_time);

        seqDamage.Append(m_pObjDamageText.DOFade(0, fadeTimeMax));

        // Clears the reference so the next hit creates a fresh sequence, and sets alpha back to 0.
        seqDamage.onComplete = () => 
        {
            seqDamage = null;
            setDamageEffectAlpha();
        };

    }	//end fun setDamageEffect
    public void setDamage( double damage, Vector3 posMissile, bool bLightEffect = true) {
        // Dead units ignore further hits, so damage-over-time and late missiles have no effect
        // after death.
        if (m_unitState == State.Die) return;

        if (isDead()) return;

        // The critical chance is in per-mille, checked against Random.Range(0, 1000). Each later
        // bonus is a percentage that compounds on the running total. Example: a total of 50 with a
        // dragon bonus of 20 becomes 60, and a hero bonus of 10 then makes it 66, about 6.6%.
        double criticalAll = LevelManager.CRITICAL_BASIC_RATE + LevelManager.instance.getItemAddCriticalRate();
        double criticalAllDragon = LevelManager.instance.getDragonItemAddCriticalRate();
        if (criticalAllDragon > 0.0)
        {
            criticalAll += (criticalAll * criticalAllDragon / 100.0);
        }   //end if

        double criticalAllHero = LevelManager.instance.getHeroItemAddCriticalRate();
        if (criticalAllHero > 0.0)
        {
            criticalAll += (criticalAll * criticalAllHero / 100.0);
        }   //end if

        double criticalAllStone = LevelManager.instance.getDevilStoneAddCriticalRate();
        if (criticalAllStone > 0.0)
        {
            criticalAll += (criticalAll * criticalAllStone / 100.0);
        }   //end if

        float criticalSeed = 1000.0f;
        bool bCritical = false;
        if (UnityEngine.Random.Range(0.0f, criticalSeed) <= criticalAll)
        {
            double addValueStart    = Singleton<LevelManager>.instance.CRITICAL_START;
            double addValueItem     = Singleton<LevelManager>.instance.getItemAddCriticalDamage();
            // addValueAll is a multiplier added on top of the base damage. Example: 1.5 turns 100
            // damage into 250.
            double addValueAll      = addValueStart + addValueItem;

            double addValueDragon   = Singleton<LevelManager>.instance.getDragonItemAddCriticalDamage();
            double addValueHero     = Singleton<LevelManager>.instance.getHeroItemAddCriticalDamage();
            double addValueStone    = Singleton<LevelManager>.instance.getDevilStoneAddCriticalDamage();
            double addValueMana     = DataManager.getStoneCritical( 0 ) + 
                                        DataManager.getStoneCritical( 1 ) + 
                                        DataManager.getStoneCritical( 2 ) ;
            addValueMana            += Singleton<LevelManager>.instance.getTitleAddDragonStone();
            addValueMana            += Singleton<LevelManager>.instance.getDevilStoneAddDragonStone();
            double addValueRevenge  = DataManager.cur.heroMax * LevelManager.REVENGE_POWER_ADD + Singleton<LevelManager>.instance.getTitleAddRevengePower() + Singleton<LevelManager>.instance.getDevilStoneAddRevengePower();


            // The mana, revenge, dragon, hero and stone percentages scale the critical multiplier
            // only when addValueMana is positive; otherwise all five are ignored.
            if (addValueMana > 0.0)
            {
                addValueAll += (addValueAll * (addValueMana + addValueRevenge + addValueDragon + addValueHero + addValueStone) / 100.0);
            }   //end if
            damage += damage*addValueAll;
            bCritical = true;

            ++DataManager.cur.achievementCriticalCnt;
        }   //end if

        // The number is shown before HP is reduced, and the crit-boosted damage is passed to it.
        setDamageEffect( damage, bCritical );

        m_curHP -= damage;
        m_timeShowHP = 2.0f;

        m_pObjHpBar.setOpacity( 1.0f );

        float dir = 1.0f;

        // dir points away from the hit source, so a missile coming from the right pushes the unit
        // left.
        if( cachedTransform.position.x < posMissile.x )
        {
            dir = -1.0f;
        }   //end if

        float effectPadY = 0.0f;

        // Only SkillType_none units are knocked back; skill units keep their position and use the
        // boss effect offset.
        if (m_skill == SkillType.SkillType_none)
        {
            pushTo(new Vector3(dir, 0.0f, 0.0f), 1.0f, 4.2f);
            effectPadY = GameDef.DEF_ENERMY_DAMAGE_PAD_Y_NOR;
        } else {
            effectPadY = GameDef.DEF_ENERMY_DAMAGE_PAD_Y_BOSS;
        }   //end if

        Vector3 posEffect = new Vector3( cachedTransform.position.x, cachedTransform.position.y + effectPadY, 0.0f );

        if (bLightEffect)
        {
            UnitManager.instance.makeEffect( GameDef.EffectType.EffectType_Damage_Common, posEffect );
        }   //end if

        // HP is clamped to 0 before setDie so hpRate never goes negative.
        if (m_curHP <= 0.0) {
            m_curHP = 0.0;
            setDie();
        } else {
            // Only normal units enter Damaged, which stops their action timer in Update until
            // callBackDamageEnd runs.
            if (m_skill == SkillType.SkillType_none) {
                m_unitState = State.Damaged;
                cachedAnimator.Play( "hurt2" );
            }
            updateHPBar();
        }   //end if
    }	//end setDamage

    public bool isDead()
    {
        if (m_curHP <= 0.0f)
        {
            return true;
        }   //end if

        return false;
    }	//end isDead

    private void setNextActionTime()
    {
        // Random.Range with float arguments returns a value in [1.5, 2.2], read in seconds against
        // GameManager.deltaTime.
        m_timeActionMax = UnityEngine.Random.Range(1.5f, 2.2f);
    }	//end setNextActionTime

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Turns only when moving toward the wall, so a unit already heading away is not flipped
        // back.
        if (collision.CompareTag("WallLeft") && m_direction == Direction.Left)
        {
            setMove(Direction.Right);
        }
        else if (collision.CompareTag("WallRight") && m_direction == Direction.Right)
        {
            setMove(Direction.Left);
        }   //end if
    }   //end OnTriggerEnter2D

    public void setDie()
    {
        // Repeated calls are ignored, so death handling runs once.
        if (m_unitState == State.Die) return;

        stopMove();

        m_unitState = State.Die;

        // Disabling the collider stops further wall triggers and collision hits.
        GetComponent<Collider2D>().enabled = false;

        if (GameDef.DEF_TEST_SIMULATOR)
        {
            m_bRemove = true;
            return;
        }   //end if

        // Heroes are flagged for removal at once; other units play "dead" and are flagged later by
        // callBackDieEnd.
        if (m_bHero == false)
        {
            cachedAnimator.Play("dead");
        }
        else
        {
            m_bRemove = true;

        }

        if (m_pObjHpBar != null)
        {
            m_pObjHpBar.cachedGameObject.SetActive(false);
        }

        if (m_objEffect != null)
        {
            m_objEffect.cachedGameObject.SetActive(false);
        }

        // A unit that dies while under damage-over-time spawns a follow-up effect, and
        // m_bHaveLightingAlien is set for other code to read.
        if (m_bHaveDamage)
        {
            ResourceManager.instance.getEffect( GameDef.EffectType.EffectType_Damage_06_02, cachedTransform.position );
            m_bHaveLightingAlien = true;
        }   //end if

    }	//end setDie

    public void setMove()
    {
        if (m_unitState == State.Die) return;

        if (isDead()) return;

        // Units beyond ±3.5 are always sent back toward the centre; otherwise the direction is
        // chosen at random.
        if( cachedTransform.position.x < -3.5f )
        {
            setMove( Direction.Right );
            return;
        }   //end if

        if( cachedTransform.position.x > 3.5f )
        {
            setMove( Direction.Left );
            return;
        }   //end if

        if( GameManager.range( 0, 1 ) == 0 )
        {
            setMove( Direction.Left );
        }
        else
        {
            setMove( Direction.Right );
        }   //end if
    }   //end setMove

    public void setMove(Direction direction)
    {
        if (m_unitState == State.Die) return;

        if (isDead()) return;

        m_direction = direction;

        // The target is 10 units away in the chosen direction, so in practice only runCheckMove,
        // walls or a state change end the walk.
        Vector3 posDir = cachedTransform.position;
        if (direction == Direction.Left)
        {
            posDir += new Vector3( -10.0f, 0.0f, 0.0f );
        }
        else
        {
            posDir += new Vector3( 10.0f, 0.0f, 0.0f );
        }

        // Heroes only change state and direction here; they are not moved and no run animation
        // plays.
        if (m_bHero == false)
        {
            moveTo(posDir, 0.5f, false, 0.0f);
            cachedAnimator.Play("run");
        }   //end if

        m_unitState = State.Walk;
    }	//end setMove

    public void setWait()
    {
        stopMove();
        m_unitState = State.Wait;

        if (m_bHero == false)
        {
            cachedAnimator.Play("idle");
        }   //end if
    }	//end setWait

    public void setAttack()
    {
        stopMove();

        if (m_bHero == false)
        {
            cachedAnimator.Play("attack1");
        }
        else
        {
            cachedAnimation.Play("Atk_" + m_strHeroName, PlayMode.StopAll);
        }   //end if

        m_unitState = State.Attack;
    }	//end setAttack

    public void setNextMotion()
    {
        // Wait always leads to a walk. From any other state, normal units go to Wait and skill
        // units to Attack, so normal units alternate between walking and waiting.
        if (m_unitState == State.Wait)
        {
            setMove();
        } else if (m_skill == SkillType.SkillType_none) {
            setWait();
        } else {
            setAttack();
        }   //end if
    }	//end setNextMotion

    public void updateEffect()
    {
        if (m_unitState == State.Die || m_unitState == State.Damaged)
        {
            return;
        }   //end if

        if( isDead() ) return;
        // Damage-over-time ticks only while m_bHaveDamage is set and the unit is neither Damaged
        // nor dead.
        if (m_bHaveDamage == false) return;

        Vector3 posDir = cachedTransform.position;
        m_damageTimeCur += GameManager.deltaTime;
        if (m_damageTimeCur >= m_damageTimeTerm)
        {
            // The fake source is placed one unit on the side the unit faces, so each tick pushes
            // the unit back against its direction of travel.
            if (m_direction == Direction.Left)
            {
                setDamage( m_effectDamage, new Vector3(posDir.x-1.0f, posDir.y, posDir.z) );
            } else {
                setDamage( m_effectDamage, new Vector3(posDir.x+1.0f, posDir.y, posDir.z) );
            }   //end if

            m_damageTimeCur = 0.0f;
        }   //end if

        m_damageTimeMax -= GameManager.deltaTime;

        // The attached effect follows the unit each frame at the same vertical offset used for hit
        // effects.
        if ( m_objEffect != null )
        {
            Vector3 posAlien = cachedTransform.position;
            float effectPadY = 0.0f;
            if ( m_skill == SkillType.SkillType_none )
            {
                effectPadY = GameDef.DEF_ENERMY_DAMAGE_PAD_Y_NOR;
            } else {
                effectPadY = GameDef.DEF_ENERMY_DAMAGE_PAD_Y_BOSS;
            }   //end if

            posAlien += new Vector3( 0.0f, effectPadY, 0.0f );
            m_objEffect.cachedTransform.position = posAlien;

        }   //end if
    }   //end updateEffect

    public void setHeroName( string name )
    {
        m_strHeroName = name;
        // Marks the unit as a hero, which changes how animation, movement, edge clamping and death
        // are handled.
        m_bHero = true;
    }   //end setHeroName

    public void updateHPBar()
    {
        // 다메지
        if( m_pObjDamageEffect != null )
        {
            float effectPadY = 0.0f;
            if (m_skill == SkillType.SkillType_none)
            {
                effectPadY = 1.5f;
            } else {
                effectPadY = 2.1f;
            }   //end if

            m_pObjDamageEffect.cachedTransform.position = cachedTransform.position + new Vector3( 0.0f, effectPadY, cachedTransform.position.z );
        }   //end if

        // The damage effect above is still repositioned after death; the HP bar below is not.
        if (m_unitState == State.Die)
        {
            return;
        }   //end if

        if( isDead() )
        {
            return;
        }   //end if

        if( m_pObjHpBar != null )
        {
            m_pObjHpBar.cachedTransform.position = cachedTransform.position + new Vector3( 0.0f, -0.5f, cachedTransform.position.z );

            if( m_pObjHpBar.bar != null )
            {
                // The fill follows hpRate, so at half health the bar is half full.
                m_pObjHpBar.bar.fillAmount = (float)hpRate;
            }   //end if
        }   //end if
    }   //end fun updateHPBar

    public void callBackDamageEnd()
    {
        // Leaves the Damaged state by starting a new walk, which resumes the action timer in
        // Update.
        setMove();
    }   //end fun callBackDamageEnd

    public void callBackDieEnd()
    {
        m_bRemove = true;
    }   //end callBackDieEnd

    public void callBackIdleEnd()
    {
    }   //end fun callBackIdleEnd

    public void callBackAttackHaveMissile()
    {
        m_bHaveBossMissile = true;
    }   //end callBackAttackHaveMissile

    public void callBackAttackEnd()
    {
        // Ending an attack also sets the missile flag and returns the unit to Wait, so the next
        // motion chosen is a walk.
        m_bHaveBossMissile = true;

        m_unitState = State.Wait;
    }   //end callBackAttackEnd

}   //end UnitObject
