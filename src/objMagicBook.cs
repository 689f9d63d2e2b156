/*
 * Bobs an object between y -2.6 and -2.9, with each leg taking timeMax seconds, while keeping x at
 * its starting position. Awake records that position and the range; Update advances time by
 * GameManager.deltaTime and interpolates.
 */
using UnityEngine;

public class objMagicBook : ObjectBase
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

    StaffState m_state;

    private void Awake()
    {
        posOri = cachedTransform.position;
        timeFireCur = 0;
        flag = 0;
        timeCur = 0;
        timeMax = 1.8f;
        startY = -2.6f;
        endY = startY - 0.3f;

        m_state = StaffState.StaffState_Wait;
    }

    // Update is called once per frame
    void Update()
    {
        float y = 0;

        timeCur += GameManager.deltaTime;
        if (timeCur > timeMax)
        {
            timeCur = 0;
            // flag sets the direction of the next leg, 0 moving down and 1 moving back up; at 0.9
            // s with flag 0, y is -2.75.
            flag = 1 - flag;
        }

        float scale = timeCur / timeMax;

        if (flag == 0)
        {
            y = startY + (endY - startY) * scale;
        }
        else
        {
            y = endY + (startY - endY) * scale;
        }
        Vector3 pos = cachedTransform.position;
        pos = new Vector3(posOri.x, y, pos.z);
        cachedTransform.position = pos;
    }
}
