/// <summary>
/// Lists alignment choices covering the horizontal edges, the vertical edges and the center.
/// </summary>
public enum FAlign
{
	LEFT,
	RIGHT,
	TOP,
	BOTTOM,
	CENTER
}
