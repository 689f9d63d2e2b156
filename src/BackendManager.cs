/// <summary>
/// Hero kinds, in the order of the hero indices 0 to 7.
/// </summary>
public class BackendManager
{
	public enum HomeHeroType
	{
		MinSol,
		Mihu,
		SaByeol,
		Chamoo,
		SaEong,
		Iyo,
		Boxa,
		Bambi,
	}
}
