/// <summary>
/// Classifies accessories as hats or glasses; None is zero, so an unset field reads as None.
/// </summary>
public enum AccessoryCategory
{
	None,
	Hat,
	Glasses
}
