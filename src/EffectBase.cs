/*
 * Watches the attached particle system each frame; once it stops, four listed effect types go back
 * to the object pool and any other effect is destroyed.
 */
using static GameDef;
using UnityEngine;

public class EffectBase : ObjectBase
{
	public EffectType m_type;
	public ParticleSystem m_paticle;

	void Awake()
	{
		// Update reads this every frame, so the object needs a ParticleSystem component.
		m_paticle = GetComponent<ParticleSystem> ();
	}

	void Update()
	{
		if (m_paticle.isPlaying == false)
		{
			if (m_type == EffectType.EffectType_Damage_Common || m_type == EffectType.EffectType_EnermyDie || m_type == EffectType.EffectType_CoinBallExplosion|| m_type == EffectType.EffectType_Hero08Damage)
			{
				ObjectPool.Recycle(this);
			}
			else
			{
				Object.Destroy(cachedGameObject);
			}
		}
	}
}
