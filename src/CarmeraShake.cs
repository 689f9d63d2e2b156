using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the main camera along a direction, back and forth count times. The screen-shake
/// option at 0 turns it off.
/// </summary>
public class CarmeraShake : Singleton<CarmeraShake>
{
	Coroutine m_shake;
	Vector3 m_posOrigin;

	public void setShake(Vector3 dir, int count, float amount = 0.05f)
	{
		if (DataManager.cur.shakeScreen == 0 || Camera.main == null)
			return;

		Transform cam = Camera.main.transform;
		if (m_shake != null)
		{
			StopCoroutine(m_shake);
			cam.position = m_posOrigin;
		}
		m_posOrigin = cam.position;
		m_shake = StartCoroutine(shake(cam, dir.normalized * amount, count));
	}

	IEnumerator shake(Transform cam, Vector3 offset, int count)
	{
		for (int i = 0; i < count; i++)
		{
			cam.position = m_posOrigin + offset;
			yield return null;
			cam.position = m_posOrigin - offset;
			yield return null;
		}
		cam.position = m_posOrigin;
		m_shake = null;
	}
}
