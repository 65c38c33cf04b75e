/// <summary>
/// Names in-app purchases; the coin packs are zero to two, and the remaining items are four through
/// six, so no member has the value three.
/// </summary>
public enum ValvorioIAP
{
	CoinPack1,
	CoinPack2,
	CoinPack3,
	CoinDoubler = 4,
	SpeedBoots = 5,
	MegaParty = 6
}
