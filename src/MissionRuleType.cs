/// <summary>
/// Lists the goal kinds a mission rule can track, such as coins, doors, props, boosts or points.
/// </summary>
public enum MissionRuleType
{
	CollectCoins,
	BreakDoor,
	CollectPowerups,
	BreakProps,
	PlayWithWeapon,
	CompleteDailyWords,
	UseBoosts,
	ScorePoints
}
