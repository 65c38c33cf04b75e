/// <summary>
/// Groups health settings into a manually set maximum or one of five numbered categories.
/// </summary>
public enum HealthCategory
{
	ManuallySetMax,
	Category1,
	Category2,
	Category3,
	Category4,
	Category5
}
