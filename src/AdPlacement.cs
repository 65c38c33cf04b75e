/// <summary>
/// Names where in the game an ad is requested; IAdService takes it when checking, caching and
/// showing ads.
/// </summary>
public enum AdPlacement
{
	Default,
	Startup,
	CoinGuy,
	Preroll,
	CoinGift
}
