/// <summary>
/// Marks the floating damage text; UnitObject drives it through the base members.
/// </summary>
public class DamageEffect : ObjectBase
{
}
