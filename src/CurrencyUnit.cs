using System;

/// <summary>
/// One money unit: unit is its step from the previous unit, unitName the suffix shown.
/// </summary>
[Serializable]
public class CurrencyUnit
{
	public int order;
	public double unit;
	public string unitName;
}
