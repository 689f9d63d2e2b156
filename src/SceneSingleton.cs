using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the scene controllers: the lazy instance lookup of ManagerSingleton plus the popup
/// handling they share. One popup is shown at a time; callers clear m_bShowPopup to stack one.
/// </summary>
public class SceneSingleton<T> : ManagerSingleton<T> where T : UnityEngine.Object
{
	public enum ShowType
	{
		ShowType_normal,
		ShowType_direct,
	}

	public bool m_bShowPopup = false;

	Dictionary<GameObject, int> m_msgSerial = new Dictionary<GameObject, int>();

	public void showPopup(GameObject popup, ShowType type = ShowType.ShowType_normal)
	{
		if (m_bShowPopup)
			return;
		m_bShowPopup = true;
		popup.SetActive(true);
	}

	public void closePopup(GameObject popup)
	{
		popup.SetActive(false);
		m_bShowPopup = false;
	}

	/// <summary>
	/// Shows obj for waitTime seconds, hides it, then calls onClosed. A newer message on the same
	/// object is not hidden by an older one's wait.
	/// </summary>
	public void showPopupMsg(GameObject obj, System.Action onClosed, float waitTime, ShowType type = ShowType.ShowType_normal)
	{
		int serial;
		m_msgSerial.TryGetValue(obj, out serial);
		m_msgSerial[obj] = ++serial;
		obj.SetActive(true);
		StartCoroutine(hidePopupMsg(obj, onClosed, waitTime, serial));
	}

	IEnumerator hidePopupMsg(GameObject obj, System.Action onClosed, float waitTime, int serial)
	{
		yield return new WaitForSeconds(waitTime);
		if (m_msgSerial[obj] == serial)
			obj.SetActive(false);
		if (onClosed != null)
			onClosed();
	}
}
