/// <summary>
/// Names prop kinds with explicit values, from DEFAULT at zero up to Cart at eleven.
/// </summary>
public enum PropType
{
	DEFAULT = 0,
	RoomDoor = 1,
	Box = 2,
	FireExtinguisher = 3,
	Shelf = 4,
	Table = 5,
	Seat = 6,
	Sign = 7,
	Electronics = 8,
	Pallet = 9,
	Food = 10,
	Cart = 11
}
