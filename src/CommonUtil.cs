/// <summary>
/// Slot types for a new save. Zero means an empty slot (type &lt;= 0 shows the "add" sprite).
/// </summary>
public static class CommonUtil
{
	public enum GodStoneType
	{
		__POWER = 0,
	}

	public enum GodSoulType
	{
		__GOLD = 0,
	}

	public enum GodStoneMagicType
	{
		RED = 0,
	}

	public enum DevilStoneType
	{
		__NONE = GameDef.DevilStoneType.DevilStoneType_None,
	}

	public enum DevilStonePowerType
	{
		__NONE = 0,
	}
}
