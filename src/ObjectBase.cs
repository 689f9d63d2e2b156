/*
 * Gives the game's behaviours cached access to their Transform, GameObject, Animator, Animation
 * and CanvasGroup; each getter looks the value up on its first read and returns the stored one
 * afterwards.
 */
using UnityEngine;

/// <summary>
/// Base of the game's behaviours. Each cached property looks its component up on first use and
/// keeps it.
/// </summary>
public class ObjectBase : MonoBehaviour
{
	Transform m_cachedTransform;
	GameObject m_cachedGameObject;
	Animator m_cachedAnimator;
	Animation m_cachedAnimation;
	CanvasGroup m_cachedCanvasGroup;

	public Transform cachedTransform {
		get {
			if (m_cachedTransform == null)
				m_cachedTransform = transform;
			return m_cachedTransform;
		}
	}

	public GameObject cachedGameObject {
		get {
			if (m_cachedGameObject == null)
				m_cachedGameObject = gameObject;
			return m_cachedGameObject;
		}
	}

	public Animator cachedAnimator {
		get {
			// Unity's null test also holds for a destroyed or absent component, so a missing
			// Animator is looked up again on every read.
			if (m_cachedAnimator == null)
				m_cachedAnimator = GetComponent<Animator>();
			return m_cachedAnimator;
		}
	}

	public Animation cachedAnimation {
		get {
			if (m_cachedAnimation == null)
				m_cachedAnimation = GetComponent<Animation>();
			return m_cachedAnimation;
		}
	}

	public CanvasGroup cachedCanvasGroup {
		get {
			if (m_cachedCanvasGroup == null)
				m_cachedCanvasGroup = GetComponent<CanvasGroup>();
			return m_cachedCanvasGroup;
		}
	}
}
