/*
 * Moves a 2D object in a straight line using per-frame coroutines. moveTo heads toward a target
 * with increasing speed, and pushTo travels along a direction with decreasing speed. Both first
 * stop any current motion, then set the shared speed and direction fields and flip the sprite
 * through the sign of localScale.x. A coroutine starts only if the object is active in the
 * hierarchy. The update loops skip frames while GameManager.isPause is set and use
 * GameManager.deltaTime instead of Time.deltaTime.
 */
using System.Collections;



using UnityEngine;



public class MovingObj2D : LayeredObject{

    public enum MoveType{
        GoDirect = 0,
    }
    public enum Direction
    {
        /// <summary>
        /// setDirection gives Left a negative x scale and every other value a positive one, so None
        /// behaves like Right.
        /// </summary>
        None = -100,
        Left = -1,
        Right = 1,
    }

    [SerializeField]
    public float m_angle = 0;
    [SerializeField]
    public float m_distance;
    public bool m_isMoving;
    public Direction m_direction;


    float m_speedMove;
    float m_addSpeed;
    bool m_bEndlessMove;
    /// <summary>
    /// Set when a non-endless moveTo reaches its target; each new moveTo or pushTo clears it.
    /// </summary>
    public bool m_bEndLife;

    [SerializeField]
    public Vector2 m_dir;
    [SerializeField]
    public Vector2 m_posTarget;
    public bool m_bRotation;

    Coroutine m_moveUpdateCoroutine;


    public void stopMove() {
        m_isMoving = false;

        if (m_moveUpdateCoroutine != null) {
            StopCoroutine(m_moveUpdateCoroutine);
        }
        m_moveUpdateCoroutine = null;
    }

    // 주어진 Position으로 일정 속도로 이동하는 함수.
    public void moveTo(Vector2 targetPosition, float speed, bool bEndless, float addSpeed)
    {
        stopMove();

        m_isMoving = true;
        m_speedMove = speed;
        m_posTarget = targetPosition;
        m_bEndlessMove = bEndless;
        m_bEndLife = false;
        m_addSpeed = addSpeed;

        // Converting to Vector2 drops z, so the direction is computed in the xy plane only.
        Vector2 currentPosition = cachedTransform.position;

        Vector2 dirVector = (targetPosition- currentPosition);
        m_dir = dirVector.normalized;

        updateDirectByDir(false);

        // activeInHierarchy is required because StartCoroutine cannot run on an inactive object.
        // In that case the fields are still set but the object does not move.
        if (cachedGameObject.activeSelf && cachedGameObject.activeInHierarchy) {
            m_moveUpdateCoroutine = StartCoroutine(moveToUpdate());
        }
    }

    /// <summary>
    /// With bReverse the object faces opposite to its motion, so a push toward +x faces Left. When
    /// x is exactly 0, the object faces Left in both modes.
    /// </summary>
    void updateDirectByDir(bool bReverse){

        if (!bReverse) {
            if (m_dir.normalized.x > 0) {
                setDirection(Direction.Right);
            }
            else {
                setDirection(Direction.Left);
            }
        }
        else {
            if (m_dir.normalized.x < 0) {
                setDirection(Direction.Right);
            }
            else {
                setDirection(Direction.Left);
            }
        }
    }

    public virtual void setDirection(Direction targetDirection) {

        Vector3 currentScale = this.cachedTransform.localScale;
         // Keeps the magnitude of the x scale and changes only its sign, and writes the transform
         // only when the value actually changes.
         float scaleX = Mathf.Abs(this.cachedTransform.localScale.x);

 

        if (targetDirection == Direction.Left) {
            scaleX = -scaleX;
        }
        if (this.cachedTransform.localScale.x != scaleX) {
            this.cachedTransform.localScale = new Vector3(scaleX, currentScale.y, currentScale.z);
        }
    }

    // 주어진 Position으로 Push당함. 속도가 서서히 저하됨.
    public void pushTo(Vector2 dir, float speed, float reduce) {
        stopMove();

        m_isMoving = true;
        m_speedMove = speed;
        m_addSpeed = reduce;
        m_bEndLife = false;


        // dir is stored without normalizing, so its length scales the push: dir (2,0) at speed 3
        // moves 6 units per second.
        m_dir = dir;

        updateDirectByDir(true );

        if (cachedGameObject.activeSelf && cachedGameObject.activeInHierarchy) {
            m_moveUpdateCoroutine = StartCoroutine(pushToUpdate());
        }
    }

    IEnumerator moveToUpdate()
    {
        while (true) {

            if (!GameManager.isPause) {

                // The distance is measured before this frame's step, and the speed used for the
                // step is read before any acceleration is applied.
                m_distance = Util.get2dDistance(m_posTarget, this.cachedTransform.position);
                float speed = m_speedMove * GameManager.deltaTime;

                // Rotation is 1/500 degree per second, about 0.000033 degrees per frame at 60 fps.
                float rotationStep = 1 / 500.0f;
                rotationStep *= GameManager.deltaTime;

                if (m_addSpeed != 0.0f) { 
                    float deltaSpeed = m_addSpeed * GameManager.deltaTime;
                    // m_addSpeed grows by its own share each frame, so acceleration compounds.
                    // With addSpeed 1 and deltaTime 0.1, speed gains 0.1, then 0.11, then 0.121.
                    m_addSpeed = m_addSpeed + (m_addSpeed * GameManager.deltaTime);

                    m_speedMove = m_speedMove + deltaSpeed;
                }

                if (m_bRotation) {
                    Vector3 r = this.cachedTransform.localEulerAngles;
                    r.z += rotationStep;
                    this.cachedTransform.localEulerAngles = r;
                }

                // An endless move never checks distance and keeps going until stopMove is called.
                if (m_bEndlessMove)
                {
                    this.cachedTransform.position += new Vector3(m_dir.x * speed, m_dir.y * speed, 0.0f);

                }
                else {
                    this.cachedTransform.position += new Vector3(m_dir.x * speed, m_dir.y * speed, 0.0f);
                    // The object is not snapped onto the target. Because the direction is fixed at
                    // the start, it can pass the target by up to one step, or stop as much as 0.1
                    // short of it.
                    if (m_distance < 0.1f || m_distance <= speed)
                    {
                        stopMove();
                        m_bEndLife = true;
                    }
                }
            }


           // The loop never exits on its own; only stopMove ends it, by stopping the coroutine.
           yield return null;
        }
    }

    IEnumerator pushToUpdate() {

        while (true) {

            if (!GameManager.isPause) {
                // Speed falls by reduce per second. For example, speed 6 with reduce 3 lasts about
                // two seconds and covers about 6 units times the length of dir; the last
                // subtraction can push speed below zero, which stops the push on the next frame.
                if (m_speedMove <= 0.0f) {
                    stopMove();
                }
                else {
                    float deltaSpeed = m_addSpeed * GameManager.deltaTime;
                    float speed = m_speedMove * GameManager.deltaTime;



                    this.cachedTransform.position += new Vector3(m_dir.x * speed, m_dir.y * speed, 0.0f);
                    m_speedMove -= deltaSpeed;
                }
            }



            yield return null;
        }

    }

}
