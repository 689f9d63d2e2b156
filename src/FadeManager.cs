using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeManager : Singleton<FadeManager>
{
    public static float timeFade
    {
        get
        {
            return 0.5f;
        }
    }
    public GameObject panelDarkBack;
    public GameObject imgObj;

    private System.Action m_callbackMid;
    private System.Action m_callbackEnd;


    private Image img;

    void Awake()
    {
        m_callbackMid = null;
        m_callbackEnd = null;
        m_phase = 0;
        m_timeCur = 0.0f;
        img = imgObj.GetComponent<Image>();

        m_updateCoroutine = null;

    }	//end Awake

    public void setDark()
    {
        Color color = img.color;
        img.color = new Color( color.r, color.g, color.b, 100.0f );
    }   //end fun setDark

    private Coroutine m_updateCoroutine = null;

    private int m_phase;
    private float m_timeCur;
    private float m_timeMax;

    public void setFadeIn(float time, System.Action callbackMid, System.Action callbackEnd)
    {
        m_callbackMid = callbackMid;
        m_callbackEnd = callbackEnd;

        // Above a time scale of 5 the fade is skipped and both callbacks run synchronously, middle
        // first and then end.
        if (GameManager.timeScale > 5.0f) {
            if (m_callbackMid != null) m_callbackMid();
            if (m_callbackEnd != null) m_callbackEnd();
            return;
        }   //end if

        m_phase = 0;
        m_timeCur = 0.0f;
        m_timeMax = time;

        // Restarting stops the previous fade, so its pending callbacks never fire and the new ones
        // replace them.
        if (m_updateCoroutine != null)
        {
            StopCoroutine( m_updateCoroutine );
        }   //end m_updateCoroutine
        m_updateCoroutine = StartCoroutine( updateFade() );
            
    }   //end setFadeIn

    public void setFadeOut(float time, System.Action callbackMid, System.Action callbackEnd)
    {
        m_callbackMid = callbackMid;
        m_callbackEnd = callbackEnd;

        if (GameManager.timeScale > 5.0f) {
            if (m_callbackMid != null) m_callbackMid();
            if (m_callbackEnd != null) m_callbackEnd();
            return;
        }   //end if

        m_phase = 1;
        m_timeCur = 0.0f;
        m_timeMax = time;

        if (m_updateCoroutine != null)
        {
            StopCoroutine( m_updateCoroutine );
        }   //end m_updateCoroutine
        m_updateCoroutine = StartCoroutine( updateFade() );
        
    }   //end setFadeOut

    private IEnumerator updateFade()
    {
        while(true)
        {
            m_timeCur += GameManager.deltaTime;

            if( m_timeCur >= m_timeMax )
            {
                // 타임 초기화
                m_timeCur = 0.0f;
                // m_phase steps through 0 (first half), 1 (second half) and 2 (done). The middle
                // callback runs exactly once at the 0→1 step, and the end callback runs once after
                // the second half.
                m_phase += 1;

                if( m_phase > 1 )
                {
                    img.color = new Color(img.color.r,
                        img.color.g,
                        img.color.b,
                        0);
                    
                    if (m_callbackEnd != null)
                    {
                        m_callbackEnd();
                    }   //end if
                    break;

                }   //end if

                if( m_phase == 1 )
                {
                    // callback
                    if (m_callbackMid != null)
                    {
                        m_callbackMid();
                    }   //end if

                }   //end if
            }   //end if

            // Alpha rises from 0 to 1 in the first half and falls back in the second. setFadeOut
            // starts at phase 1, so it only falls from 1 to 0 and never calls the middle callback.
            float rate = m_timeCur / m_timeMax;

            if( m_phase != 0 )
            {
                // subtract
                rate = 1.0f - rate;
            }   //end if

            Color color = img.color;
            color = new Color( color.r, color.g, color.b, rate );
            img.color = color;

            yield return null;
        }   //end while
        
    }   //end updateFade
}   //end FadeManager
