/*
 * Moves a 2D projectile with the base class's motion and decides what happens when it touches
 * something: units take damage, and the four edge walls either reflect it or end it. An ordinary
 * missile that hits a unit disables its own collider, deals damage once and sets m_isDead. With
 * m_bPass it keeps flying and can touch more units. A lighting missile also loads the unit's
 * damage-over-time fields, with timings that LevelManager gives for the missile type. m_isDead is
 * only ever set here, so init must run before reuse.
 */
using UnityEngine;
public class MissileObject : MovingObj2D
{
    public GameDef.MissileType m_type;
    public bool m_isDead;
    public bool m_bPass;
    public bool m_bHaveTailDamage;
    public bool m_bHaveTailDamage2;
    public bool m_bHaveLightingDamage;
    public bool m_bTurnWall;
    public bool m_bHaveLifeTime;
    public bool m_bNoDamageEffet;
    public float m_timeTailDamage;
    public float m_timeTailDamage2;
    public float m_timeLife;
    public EffectBase m_objEffect;
    public double m_damage;
    public int m_bounceCnt;

    /// <summary>
    /// Resets the state a hit leaves behind; if the collider were not re-enabled, a missile that
    /// had struck a unit would never trigger again.
    /// </summary>
    public void init()
    {
        m_isDead = false;
        GetComponent<Collider2D>().enabled = true;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Ignores all later contacts once a hit or a wall has ended the missile.
        if (m_isDead) return;

        if(collision.CompareTag("Unit"))
        {
            GameObject hitGO = collision.gameObject;
            if (hitGO != null)
            {
                UnitObject objUnit = hitGO.GetComponent<UnitObject>();
                // The position is read before any damage is applied, so the lighting effect spawns
                // where the unit stood when it was hit.
                Vector3 pos = objUnit.cachedTransform.position;
                if (objUnit.isDead() == false)
                {
                    if (m_bPass == false)
                    {
                        // Disabling the collider first keeps a second unit from taking the same
                        // hit.
                        GetComponent<Collider2D>().enabled = false;
                        // Only MagicMissile_01 passes false as the third setDamage argument; every
                        // other type passes true.
                        if (m_type == GameDef.MissileType.MagicMissile_01)
                        {
                            objUnit.setDamage(m_damage, cachedTransform.position, false);
                        }
                        else
                        {
                            objUnit.setDamage(m_damage, cachedTransform.position, true);
                        }
                        m_isDead = true;
                        Singleton<CarmeraShake>.instance.setShake(m_dir, 2);
                    }
                    // This runs even when the missile is not pass-through, so a lighting missile
                    // that stops here calls setDamage a second time below.
                    if(m_bHaveLightingDamage == true)
                    {
                        // The first lighting hit on a unit spawns the effect; later hits only add
                        // to the stored amount, e.g. two hits of 10 leave m_effectDamage at 20.
                        if(objUnit.m_bHaveDamage == false)
                        {
                            objUnit.m_bHaveDamage = true;
                            objUnit.m_effectDamage = m_damage;
                            objUnit.m_objEffect = Singleton<ResourceManager>.instance.getEffect(GameDef.EffectType.EffectType_Damage_06_01, pos);
                            Singleton<CarmeraShake>.instance.setShake(m_dir, 2);
                        }
                        else
                        {
                            objUnit.m_effectDamage += m_damage;
                        }
                        // Each hit overwrites the unit's tick timings with this missile type's
                        // values.
                        float timeMax = Singleton<LevelManager>.instance.getMissileDamageTimeMax(m_type);
                        float timeterm = Singleton<LevelManager>.instance.getMissileDamageTimeTerm(m_type);
                        objUnit.m_damageTimeMax = timeMax;
                        objUnit.m_damageTimeTerm = timeterm;
                        objUnit.setDamage(m_damage, cachedTransform.position, true);
                    }
                }
            }
        }
        else if (collision.CompareTag("WallLeft"))
        {
            // A reflection flips x only when the missile moves into the wall, e.g. (-3, 1) becomes
            // (3, 1); a direction that already points away is kept but still uses up a bounce.
            if (m_bTurnWall == true && m_bounceCnt > 0)
            {
                if (m_dir.x < 0)
                {
                    m_dir = new Vector2(-m_dir.x, m_dir.y);
                }
                m_bounceCnt--;
            }
            else
            {
                m_isDead = true;
            }
            Singleton<CarmeraShake>.instance.setShake(m_dir, 2);
        }
        else if (collision.CompareTag("WallRight"))
        {
            if (m_bTurnWall == true && m_bounceCnt > 0)
            {
                if (m_dir.x > 0)
                {
                    m_dir = new Vector2(-m_dir.x, m_dir.y);
                }
                m_bounceCnt--;
            }
            else
            {
                m_isDead = true;
            }
            Singleton<CarmeraShake>.instance.setShake(m_dir, 2);
        }
        else if (collision.CompareTag("WallTop"))
        {
            if (m_bTurnWall == true && m_bounceCnt > 0)
            {
                if (m_dir.y > 0)
                {
                    m_dir = new Vector2(m_dir.x, -m_dir.y);
                }
                m_bounceCnt--;
            }
            else
            {
                m_isDead = true;
            }
            Singleton<CarmeraShake>.instance.setShake(m_dir, 2);
        }
        else if (collision.CompareTag("WallBottom"))
        {
            // This branch reflects whenever m_bTurnWall is set, without checking m_bounceCnt
            // first.
            if (m_bTurnWall == true)
            {
                if (m_dir.y < 0)
                {
                    m_dir = new Vector2(m_dir.x, -m_dir.y);
                }
                m_bounceCnt--;
            }
            else
            {
                m_isDead = true;
            }
            Singleton<CarmeraShake>.instance.setShake(m_dir, 2);
        }
    }

    protected override void Update()
    {
        base.Update();
        // These bounds form a box from -6 to 6 on both axes; leaving it ends the missile even when
        // no wall collider was touched.
        if(cachedTransform.position.y > 6)
        {
            m_isDead = true;
        }
        else if(cachedTransform.position.x < -6)
        {
            m_isDead = true;
        }
        else if(cachedTransform.position.x > 6)
        {
            m_isDead = true;
        }
        else if(cachedTransform.position.y < -6)
        {
            m_isDead = true;
        }
        else if (m_dir.x == 0 && m_dir.y == 0 && m_type == GameDef.MissileType.MagicMissile_01)
        {
            m_isDead = true;
        }
    }
}
