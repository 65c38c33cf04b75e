/// <summary>
/// Names three font color tiers, with Silver as the zero default.
/// </summary>
public enum FontColor
{
	Silver,
	Gold,
	Epic
}
