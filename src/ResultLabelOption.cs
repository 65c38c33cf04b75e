/// <summary>
/// Picks the order and style in which the coin and score labels appear, with DEFAULT as zero.
/// </summary>
public enum ResultLabelOption
{
	DEFAULT = 0,
	CoinsThenScoreSlamBothRollScore = 1,
	ScoreThenCoinsNoRoll = 2
}
