/// <summary>
/// Marks special rounds; FreeCoinDoubler is set to two, so no member has the value one.
/// </summary>
public enum SpecialRoundType
{
	Normal,
	FreeCoinDoubler = 2
}
