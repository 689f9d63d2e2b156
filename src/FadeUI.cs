/*
 * Fades either a uGUI CanvasGroup or a set of SpriteRenderers between transparent and opaque using
 * a coroutine. fadeIn and fadeOut each stop any running fade, store their callback and speed, and
 * start fadeUpdate. fadeUpdate steps alpha by deltaTime times speed each frame, snaps to the end
 * value, and then calls the matching callback. Whenever a CanvasGroup is assigned, it is used and
 * the sprite renderers are ignored.
 */
using UnityEngine;
using System.Collections;



public class FadeUI: ObjectBase {

    public CanvasGroup targetCanvasGroup;
    public SpriteRenderer[] targetSpriteRenderer;
    float m_fadeSpeed;

    private bool m_isUguiFadeUI { get { return targetCanvasGroup != null; } }
 


    System.Action m_fadeInEndAction;
    System.Action m_fadeOutEndAction;

    Coroutine m_fadeUpdateCoroutine;



    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset, which fills the
    /// renderer list from this object and its children.
    /// </summary>
    void Reset() {
        targetSpriteRenderer = GetComponentsInChildren<SpriteRenderer>();
    }

    [ContextMenu("Refresh Sprite Renderers")]
    void refreshSpriteRenderers() {
        targetSpriteRenderer = GetComponentsInChildren<SpriteRenderer>();
    }

    public void fadeIn(System.Action fadeInEndAction = null , float fadeSpeed = 1.0f) {

        if (m_fadeUpdateCoroutine != null) {
            StopCoroutine(m_fadeUpdateCoroutine);
        }
        m_fadeUpdateCoroutine = null;

        this.m_fadeInEndAction = fadeInEndAction;
        this.m_fadeSpeed = fadeSpeed;
        m_fadeUpdateCoroutine = StartCoroutine(fadeUpdate(true));
    }

    public void fadeOut(System.Action fadeOutEndAction = null, float fadeSpeed = 1.0f) {
        if (m_fadeUpdateCoroutine != null) {
            StopCoroutine(m_fadeUpdateCoroutine);
        }

        m_fadeUpdateCoroutine = null;

        this.m_fadeOutEndAction = fadeOutEndAction;
        this.m_fadeSpeed = fadeSpeed;
        m_fadeUpdateCoroutine = StartCoroutine(fadeUpdate(false));
    }

    


    IEnumerator fadeUpdate(bool isFadeIn) {
        // A fade always starts from fully transparent or fully opaque, not from the current alpha,
        // so an interrupted fade jumps back to its start value. At speed 1 a full fade takes about
        // one second, and at speed 2 about half a second.
        float alpha = isFadeIn ? 0 : 1;
        while (isFadeIn? alpha < 1.0f : alpha > 0.0f) {

            alpha += ((isFadeIn ? 1 : -1) * Time.deltaTime * m_fadeSpeed);
            setAlpha(alpha);

            yield return null;
        }

        // The last step can overshoot past 0 or 1, so alpha is set to the exact end value before
        // the callback runs.
        alpha = isFadeIn ? 1 : 0;
        setAlpha(alpha);

        if (isFadeIn) {
            if (m_fadeInEndAction != null) {
                m_fadeInEndAction();
            }
        }
        else {
            if (m_fadeOutEndAction != null) {
                m_fadeOutEndAction();
            }
        }
    }

    protected void setAlpha(float alpha) {

        if (m_isUguiFadeUI) {
            targetCanvasGroup.alpha = alpha;
        }
        else {
            // Only the alpha channel changes; each renderer keeps its own RGB tint.
            for (int i = 0; i < targetSpriteRenderer.Length; i++) {

                Color color = targetSpriteRenderer[i].color;

                color.a = alpha;
                targetSpriteRenderer[i].color = color;
            }
        }
    }

}
