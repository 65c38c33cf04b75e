/// <summary>
/// Tracks a weapon's shop status from locked through purchaseable and available to selected, with
/// DEFAULT as zero.
/// </summary>
public enum WeaponState
{
	DEFAULT = 0,
	Locked = 1,
	Purchaseable = 2,
	Available = 3,
	Selected = 4
}
