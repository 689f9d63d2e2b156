/// <summary>
/// A coin, mana or ruby ball flying to its counter, or a boss fireball waiting to fall. UnitManager
/// moves it and pays m_data when it arrives.
/// </summary>
public class CoinObject : MovingObj2D
{
	public enum CoinType
	{
		CoinType_coin,
		CoinType_ruby,
		CoinType_mana,
	}

	public CoinType m_type;
	public double m_data;

	public bool m_bWait;
	public float m_timeWaitCur;
	public float m_timeWaitMax;
}
