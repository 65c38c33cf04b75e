/// <summary>
/// Names shop sections with explicit values, with DEFAULT at zero.
/// </summary>
public enum ShopState
{
	DEFAULT = 0,
	Weapons = 1,
	Upgrades = 2,
	Accessories = 3,
	RoomPacks = 4
}
