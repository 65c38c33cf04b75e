/// <summary>
/// Names the axis to sort along, either x, y or z, with x as zero.
/// </summary>
public enum SortAxis
{
	x,
	y,
	z
}
