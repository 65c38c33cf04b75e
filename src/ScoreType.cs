/// <summary>
/// Grades scoring events from normal through mega and epic chains and combos.
/// </summary>
public enum ScoreType
{
	Normal,
	MegaChain,
	MegaCombo,
	EpicChain,
	EpicCombo
}
