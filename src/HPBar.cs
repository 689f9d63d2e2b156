using UnityEngine;
using UnityEngine.UI;

public class HPBar : ObjectBase
{
	public Image bar;

	/// <summary>
	/// Fades the whole bar, its own images and the fill.
	/// </summary>
	public void setOpacity(float alpha)
	{
		foreach (Image image in GetComponentsInChildren<Image>(true))
		{
			Color color = image.color;
			color.a = alpha;
			image.color = color;
		}
	}
}
