using UnityEngine;

/// <summary>
/// The skin a unit is drawn with: 0 is the default, 1 to 5 the alternatives.
/// </summary>
public class Skin : MonoBehaviour
{
	public int m_skin = 0;

	public void SetDefaultSkin()
	{
		m_skin = 0;
	}

	public void ChangeSkin(int index)
	{
		m_skin = index;
	}
}
