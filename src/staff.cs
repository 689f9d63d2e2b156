/*
 * Sways a staff in x, y and z tilt on a 1.8-second back-and-forth cycle, and shows a particle
 * effect for 0.8 seconds each time SetFire is called. Awake hides the effect and caches its
 * ParticleSystem, so m_pEffect must already be assigned. Update first times out the fire state,
 * stopping the particles and hiding the effect, then runs the sway, which goes on whatever the
 * fire state.
 */
using UnityEngine;

public class staff : ObjectBase
{
    public enum StaffState
    {
        StaffState_Wait,
        StaffState_Fire
    }

    public Vector3 posOri;
    public int flag;
    float timeFireCur;
    float timeCur;
    public float timeMax;
    float startY;
    float endY;
    float startX;
    float endX;
    float startRotZ;
    float endRotZ;

    public GameObject m_pEffect;
    ParticleSystem m_pParticle;

    StaffState m_state;

    private void Awake()
    {
        posOri = cachedTransform.position;
        timeFireCur = 0;
        flag = 0;
        timeCur = 0;
        timeMax = 1.8f;
        startX = -0.04f;
        endX = 0.04f;
        startY = -2.9f;
        endY = -3.2f;
        startRotZ = 260;
        endRotZ = 248;

        m_pEffect.SetActive(false);
        m_pParticle = m_pEffect.GetComponent<ParticleSystem>();

        m_state = StaffState.StaffState_Wait;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (m_state == StaffState.StaffState_Fire)
        {
            timeFireCur += GameManager.deltaTime;
            // The fire timer only advances in the fire state, so the effect stays visible for
            // about 0.8 seconds after SetFire.
            if (timeFireCur >= 0.8f)
            {
                timeFireCur = 0;
                m_state = StaffState.StaffState_Wait;

                if (m_pParticle != null)
                {
                    m_pParticle.Stop();
                }
                m_pEffect.SetActive(false);
            }
        }

        float x = 0;
        float y = 0;
        float rotZ = 0;

        timeCur += GameManager.deltaTime;
        if (timeCur > timeMax)
        {
            timeCur = 0;
            // Toggling flag reverses the leg, so the motion runs from start to end and then back.
            flag = 1 - flag;
        }

        // progress runs 0 to 1 over 1.8 seconds; at 0.9 seconds with flag 0, x is 0, y is -3.05 and
        // the tilt is 254 degrees.
        float progress = timeCur / timeMax;

        if (flag == 0)
        {
            x = startX + (endX - startX) * progress;
            y = startY + (endY - startY) * progress;
            rotZ = startRotZ + (endRotZ - startRotZ) * progress;
        }
        else
        {
            x = endX + (startX - endX) * progress;
            y = endY + (startY - endY) * progress;
            rotZ = endRotZ + (startRotZ - endRotZ) * progress;
        }
        Vector3 rotation = cachedTransform.localEulerAngles;
        Vector3 pos = cachedTransform.position;
        cachedTransform.localEulerAngles = new Vector3(rotation.x, rotation.y, rotZ);
        // x is an offset added to the position saved in Awake, while y is set as an absolute
        // value.
        pos = new Vector3(posOri.x + x, y , pos.z);
        cachedTransform.position = pos;
	}

    public void SetFire()
    {
        // A call made while already firing returns without resetting the timer, so repeated calls
        // do not lengthen the 0.8-second effect.
        if (m_state == StaffState.StaffState_Fire) return;

        timeFireCur = 0;
        m_state = StaffState.StaffState_Fire;

        m_pEffect.SetActive(true);
        if (m_pParticle != null)
        {
            m_pParticle.Play();
        }
    }
}
