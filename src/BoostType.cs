/// <summary>
/// Names the four boost kinds: end blast, coin magnet, extra time and extra multiplier.
/// </summary>
public enum BoostType
{
	EndBlast,
	CoinMagnet,
	ExtraTime,
	ExtraMultiplier
}
