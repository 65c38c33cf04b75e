/// <summary>
/// Splits collision types into basic and environment, with basic as the zero default.
/// </summary>
public enum ColType
{
	basic,
	environment
}
