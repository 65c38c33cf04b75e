/// <summary>
/// Defines five boot gear values, numbered zero to four in declaration order, with the same names
/// as GearWeapon.
/// </summary>
public enum GearBoots
{
	eka,
	toka,
	kolmas,
	neljas,
	viides
}
